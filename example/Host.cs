// Does the Unity player's part for the scripts in src/: builds the Menu (build index 0) and Game (1)
// scenes, runs one frame of 0.02 s per line of standard input and prints what each object holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Scripts that have had their Start call. Frame adds each script here before calling Start,
    /// and because HashSet.Add returns false for one already present, Start runs only on a script's
    /// first frame. Load empties it along with the old scene.
    /// </summary>
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public static void Main()
    {
        Load(0);
        string line;
        // The loop stops at end of input or once something has called Application.Quit. isQuitting
        // is tested before ReadLine, so no further line is read after a quitting frame. Frames are
        // numbered from 1.
        for (int frame = 1; !Application.isQuitting && (line = Console.ReadLine()) != null; frame++)
        {
            Frame(line);
            Scene scene = SceneManager.GetActiveScene();
            Console.WriteLine("frame " + frame + ", scene " + scene.name);
            foreach (GameObject g in scene.objects)
                Console.WriteLine(Show(g));
        }
        if (Application.isQuitting)
            Console.WriteLine("Application.Quit was called: the game ends.");
    }

    // Builds the scene of that build index and makes it the loaded one, its serialized fields set
    // as Unity's scene loading sets them.
    public static void Load(int buildIndex)
    {
        // Dropping the request first keeps the load that answers it from being repeated at the end
        // of the next frame. started is emptied because none of the old scene's scripts will run
        // again.
        SceneManager.requested = null;
        started.Clear();
        Scene scene = SceneManager.active = new Scene { name = buildIndex == 0 ? "Menu" : "Game", buildIndex = buildIndex };
        if (buildIndex == 0)
        {
            GameObject background = Add("Background");
            background.AddComponent<Image>();
            background.AddComponent<Background>();
            Add("Start").AddComponent<st_button>();
            Add("Exit").AddComponent<Exit_Button>();
            return;
        }
        // These are built without Add, so neither prefab is in scene.objects. The printout, the
        // click lookup and Physics.Raycast see only copies made by Instantiate.
        GameObject dirt = Prefab("Dirt"), sword = Prefab("Viking_Sword");

        GameObject player = Add("Player");
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        // Set writes private fields by their exact declared names, giving the values that
        // serialized fields would get when a scene loads.
        Set(player.AddComponent<controler>(), "walking_speed", 2f, "runnig_speed", 5f);
        Set(player.AddComponent<force_dir>(), "jump_direction", new Vector3(0, 1, 0), "jump_amount", 10f);
        Set(player.AddComponent<Moving_sound>(), "walk", Clip("walk"), "run", Clip("run"), "jump", Clip("jump"));

        // Camera.main looks for the MainCamera tag. As a child of the player, the camera's
        // position is the player's position plus its localPosition.
        GameObject camera = Add("Main Camera", "MainCamera");
        camera.transform.parent = player.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<camera_control>().dirt = dirt;

        GameObject music = Add("BGM");
        AudioClip clip1 = Clip("clip1");
        music.AddComponent<AudioSource>().clip = clip1;
        Set(music.AddComponent<BGM>(), "clip1", clip1, "clip2", Clip("clip2"));

        // Centred at y -0.5 with height 1, the box spans y -1 to 0, so a ray coming down onto the
        // ground lands on its top face at y 0.
        GameObject ground = Add("Ground", "ground", new Vector3(0, -0.5f, 0));
        ground.AddComponent<Collider>().size = new Vector3(100, 1, 100);

        GameObject coin = Add("Coin", "Untagged", new Vector3(2, 1, 3));
        coin.AddComponent<Rigidbody>();
        Set(coin.AddComponent<rotate_coin>(), "rotation_direction", new Vector3(0, 1, 0), "rotate_speed", 90f);

        Add("Dirt spawner", "Untagged", new Vector3(0, 3, 20)).AddComponent<Dirt_spawner>().dirt = dirt.transform;
        Add("Sword spawner", "Untagged", new Vector3(0, 0.5f, -20)).AddComponent<rand_sword>().dirt = sword.transform;

        GameObject ball = Add("Ball", "Untagged", new Vector3(5, 0.5f, 0));
        ball.AddComponent<Collider>();
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Animator>();
        Set(ball.AddComponent<player_controler>(), "moving_speed", 3f);

        Add("Back").AddComponent<game_exit>();

        // This local function captures scene, so every object it makes lands in the scene built by
        // this call, by default tagged Untagged at the origin.
        GameObject Add(string name, string tag = "Untagged", Vector3 position = default)
        {
            var g = new GameObject(name) { tag = tag };
            g.transform.localPosition = position;
            scene.objects.Add(g);
            return g;
        }
    }

    // A prefab stays outside the loaded scene: Instantiate brings copies in.
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // Instantiate copies components, so every clone of a prefab carries this default 1 x 1 x 1
        // box and can be hit by rays.
        prefab.AddComponent<Collider>();
        return prefab;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Set(object script, params object[] namesAndValues)
    {
        // Arguments come in name, value pairs. Only non-public instance fields are searched, so a
        // public or misspelt name makes GetField return null and SetValue then throws; an odd
        // count reads past the array's end.
        for (int i = 0; i < namesAndValues.Length; i += 2)
            script.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, namesAndValues[i + 1]);
    }

    // One frame from a line of words: KeyCode names held, mouse:DX,DY, left:X,Y, right:X,Y and
    // click:NAME. Starts what is new, runs one physics step and updates every script, then loads a
    // requested scene.
    public static void Frame(string line)
    {
        Time.deltaTime = 0.02f;
        // Last frame's set becomes heldBefore, which GetKeyDown reads. A key is down only on the
        // first of consecutive lines that hold it, so lines Space, Space, Space give one press.
        Input.heldBefore = Input.held;
        Input.held = new HashSet<KeyCode>();
        // Mouse movement and buttons last only for the line that names them; mousePosition is not
        // reset and keeps the last click's point.
        Input.mouseX = Input.mouseY = 0;
        Input.mouseButtonDown = new bool[2];
        var clicks = new List<string>();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // A limit of 2 splits at the first colon only: "mouse:1,-2" gives mouse and 1,-2, and
            // a word with no colon stays one element.
            string[] pair = word.Split(':', 2);
            float[] xy = pair.Length == 2 ? Numbers(pair[1]) : null;
            // IsDefined rejects numeric words such as 3, which Enum.TryParse accepts. The parse is
            // case-sensitive, so space is skipped.
            if (pair.Length == 1 && Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key))
                Input.held.Add(key);
            else if (pair[0] == "click" && pair.Length == 2)
                clicks.Add(pair[1]);
            else if (pair[0] == "mouse" && xy != null)
            {
                Input.mouseX = xy[0];
                Input.mouseY = xy[1];
            }
            else if ((pair[0] == "left" || pair[0] == "right") && xy != null)
            {
                Input.mouseButtonDown[pair[0] == "left" ? 0 : 1] = true;
                Input.mousePosition = new Vector3(xy[0], xy[1], 0);
            }
            else
                Console.Error.WriteLine("skipped: " + word);
        }

        List<GameObject> objects = SceneManager.GetActiveScene().objects;
        foreach (string name in clicks)
        {
            // Each click goes to every IPointerClickHandler on the first object with that name,
            // before any script runs this frame.
            GameObject target = objects.Find(g => g.name == name);
            if (target == null)
                Console.Error.WriteLine("nothing named " + name + " to click");
            else
                foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
                    handler.OnPointerClick(new PointerEventData());
        }

        // This list is a snapshot. Objects instantiated later this frame get Start on the next
        // frame, and scripts on objects destroyed after this point still run to the frame's end.
        List<MonoBehaviour> scripts = objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
        // All new scripts start, then each gets FixedUpdate, then each gets Update, so the physics
        // step of every script comes before any Update.
        foreach (MonoBehaviour script in scripts)
            if (started.Add(script))
                Call(script, "Start");
        foreach (MonoBehaviour script in scripts)
            Call(script, "FixedUpdate");
        foreach (MonoBehaviour script in scripts)
            Call(script, "Update");

        // The requested scene is built only after every script has run, so the whole frame sees
        // the old scene.
        if (SceneManager.requested is int buildIndex)
            Load(buildIndex);
    }

    static float[] Numbers(string text)
    {
        string[] parts = text.Split(',');
        var xy = new float[2];
        // Returns null unless there are exactly two parts and both parse: 3,-1 gives [3, -1],
        // while 3 or a,b gives null.
        return parts.Length == 2 && float.TryParse(parts[0], out xy[0]) && float.TryParse(parts[1], out xy[1]) ? xy : null;
    }

    static void Call(MonoBehaviour script, string method)
    {
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }

    static string Show(GameObject g)
    {
        Vector3 euler = g.transform.eulerAngles;
        string text = "  " + g.name + " at " + g.transform.position;
        if (euler.x != 0 || euler.y != 0 || euler.z != 0)
            text += ", euler angles " + euler;
        if (g.GetComponent<Image>() is Image image)
            text += $", colour ({image.color.r}, {image.color.g}, {image.color.b}, {image.color.a})";
        if (g.GetComponent<AudioSource>() is AudioSource audio)
            text += ", audio " + (audio.clip?.name ?? "none") + (audio.isPlaying ? " playing" : " silent");
        if (g.GetComponent<Animator>() is Animator animator)
            text += ", animator speed " + animator.GetFloat("speed");
        if (g.GetComponent<Rigidbody>() is Rigidbody body)
            text += ", velocity " + body.velocity + ", angular velocity " + body.angularVelocity;
        return text;
    }
}

/*
 * Drives the example host directly. Each test rebuilds a scene through Load, feeds typed lines to
 * Host.Frame through Frames, and checks the state the scripts leave behind, mostly as Vector3
 * strings rounded to two decimals. Input, the loaded scene and the quit flag are static and shared
 * between tests, so every test begins with Load, which resets the scene and the held keys. Aim
 * turns a target's position into the mouse word that points the camera at it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job: each loads a scene as the example builds it and runs frames typed as a player
// would type them.
public class JobTests
{
    static void Load(int buildIndex)
    {
        // Clearing matters because Frame copies held into heldBefore. Otherwise a key held at the
        // end of an earlier test would not count as newly pressed in this test's first frame.
        Input.held.Clear();
        Host.Load(buildIndex);
    }

    static List<GameObject> Objects => SceneManager.GetActiveScene().objects;

    /// <summary>
    /// Returns the first match or null. Copies from Instantiate keep the source's name, so Find
    /// returns whichever copy comes first in the scene's list.
    /// </summary>
    static GameObject Find(string name) => Objects.Find(g => g.name == name);

    // Runs the frames and returns what they logged.
    static string Frames(params string[] lines)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            foreach (string line in lines)
                Host.Frame(line);
        }
        finally
        {
            // Restoring in finally means a failing frame cannot leave later tests writing into
            // this log. Anything the frames print through Console, including the stub's Debug.Log,
            // is captured; Frame's skip messages go to Console.Error and are not.
            Console.SetOut(console);
        }
        return log.ToString();
    }

    // The mouse movement that turns the camera from where it looks toward the target's centre.
    static string Aim(GameObject target)
    {
        Transform camera = Find("Main Camera").transform;
        Vector3 d = target.transform.position - camera.position;
        // Atan2(x, z) is the turn about y from forward toward right. Pitch is negated because a
        // positive x angle turns the view down.
        float yaw = MathF.Atan2(d.x, d.z) * 180 / MathF.PI;
        float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI;
        // Each frame adds twice the mouse X to the yaw and subtracts twice the mouse Y from the
        // pitch, so the wanted change is halved. A level target straight ahead gives mouse:0,0,
        // and a click at 320,240, the screen's centre, casts along the camera's forward.
        return $"mouse:{(yaw - camera.eulerAngles.y) / 2},{(camera.eulerAngles.x - pitch) / 2}";
    }

    [Fact]
    public void Background_flickers_between_black_and_white_every_frame()
    {
        Load(0);
        Color image() => Find("Background").GetComponent<Image>().color;
        Frames("");
        Assert.Equal(new Color(0, 0, 0, 100 / 255f), image());
        Frames("");
        Assert.Equal(new Color(1, 1, 1, 100 / 255f), image());
        Frames("");
        Assert.Equal(new Color(0, 0, 0, 100 / 255f), image());
    }

    [Fact]
    public void Start_logs_the_menu_and_loads_the_game()
    {
        Load(0);
        string log = Frames("click:Start");
        Assert.Contains("current scene name = Menu", log);
        Assert.Contains("current scene build index = 0", log);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find("Player"));
    }

    [Fact]
    public void Exit_quits()
    {
        Load(0);
        Frames("click:Exit");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void Escape_and_Back_return_to_the_menu()
    {
        Load(1);
        Frames("Escape");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        Load(1);
        string log = Frames("click:Back");
        Assert.Contains("current scene name = Game", log);
        Assert.Contains("current scene build index = 1", log);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void P_pauses_and_resumes_the_music_and_L_plays_the_other_clip()
    {
        Load(1);
        AudioSource music = Find("BGM").GetComponent<AudioSource>();
        Frames("");
        Assert.False(music.isPlaying);
        // The second P of consecutive lines is not a new press, so P, P toggles once. The empty
        // line before the next P lets it count.
        Frames("P", "P");
        Assert.True(music.isPlaying);
        Assert.Equal("clip1", music.clip.name);
        Frames("", "P");
        Assert.False(music.isPlaying);
        Frames("L");
        Assert.True(music.isPlaying);
        Assert.Equal("clip2", music.clip.name);
        Frames("", "L");
        Assert.True(music.isPlaying);
        Assert.Equal("clip1", music.clip.name);
    }

    [Fact]
    public void Steps_play_walk_Shift_with_a_new_step_plays_run_and_Space_plays_jump()
    {
        Load(1);
        AudioSource sound = Find("Player").GetComponent<AudioSource>();
        Frames("W");
        Assert.True(sound.isPlaying);
        Assert.Equal("walk", sound.clip.name);
        Frames("", "LeftShift D");
        Assert.Equal("run", sound.clip.name);
        // Shift already held when the step goes down gives the run clip too.
        Frames("", "W", "LeftShift", "LeftShift A");
        Assert.Equal("run", sound.clip.name);
        Frames("LeftShift A Space");
        Assert.Equal("jump", sound.clip.name);
    }

    [Fact]
    public void The_player_walks_one_key_a_frame_and_Shift_adds_the_run()
    {
        Load(1);
        GameObject player = Find("Player");
        Animator animator = player.GetComponent<Animator>();
        Frames("W D");
        // z 0.04 is walking_speed 2 times the 0.02 s frame; only one key of W D moves the player.
        Assert.Equal("(0.00, 5.00, 0.04)", player.transform.position.ToString());
        Assert.Equal(2, animator.GetFloat("speed"));
        Frames("LeftShift S");
        // 0.04 - (2 + 5) x 0.02 = -0.10, so Shift adds runnig_speed 5 to the walk, while the
        // animator gets 5.
        Assert.Equal("(0.00, 5.00, -0.10)", player.transform.position.ToString());
        Assert.Equal(5, animator.GetFloat("speed"));
        Frames("A");
        Assert.Equal("(-0.04, 5.00, -0.10)", player.transform.position.ToString());
        Frames("");
        Assert.Equal(0, animator.GetFloat("speed"));
        // Turned right by the mouse, W steps to the right.
        Frames("mouse:45,0 W");
        // x goes from -0.04 by 2 x 0.02 to 0.00 while z stays at -0.10.
        Assert.Equal("(0.00, 5.00, -0.10)", player.transform.position.ToString());
    }

    [Fact]
    public void Space_pushes_the_player_up_once_a_press()
    {
        Load(1);
        Frames("Space", "Space", "", "Space");
        // Only two presses count, since the second Space of the pair is still held. 2 x
        // jump_amount 10 x 0.02 s = 0.40, because the stub's AddForce adds force times frame time.
        Assert.Equal("(0.00, 0.40, 0.00)", Find("Player").GetComponent<Rigidbody>().velocity.ToString());
    }

    [Fact]
    public void Keys_held_together_push_the_ball_along_each_of_them()
    {
        Load(1);
        GameObject ball = Find("Ball");
        Frames("W D");
        // Each held key adds moving_speed 3 x 0.02 = 0.06 along its direction, and S A then
        // cancels both back to zero.
        Assert.Equal("(0.06, 0.00, 0.06)", ball.GetComponent<Rigidbody>().velocity.ToString());
        Assert.Equal(3, ball.GetComponent<Animator>().GetFloat("speed"));
        Frames("S A");
        Assert.Equal("(0.00, 0.00, 0.00)", ball.GetComponent<Rigidbody>().velocity.ToString());
        Frames("");
        Assert.Equal(0, ball.GetComponent<Animator>().GetFloat("speed"));
    }

    [Fact]
    public void C_switches_between_the_near_and_far_view_and_the_mouse_turns_the_camera()
    {
        Load(1);
        Transform camera = Find("Main Camera").transform;
        Frames("");
        Assert.Equal("(0.00, 1.44, 0.49)", camera.localPosition.ToString());
        // C, C switches once to the far view because the held second C is no press; after the gap,
        // C switches back.
        Frames("C", "C");
        Assert.Equal("(-0.75, 3.27, -3.70)", camera.localPosition.ToString());
        Frames("", "C");
        Assert.Equal("(0.00, 1.44, 0.49)", camera.localPosition.ToString());
        Frames("mouse:5,3", "mouse:1,0");
        // y = 2 x (5 + 1) = 12 and x = -2 x 3 = -6.
        Assert.Equal("(-6.00, 12.00, 0.00)", camera.eulerAngles.ToString());
    }

    [Fact]
    public void Left_click_removes_what_it_hits_but_spares_Viking_Sword()
    {
        Load(1);
        // The test expects a Dirt and a Viking_Sword in the scene after one frame; the prefabs
        // themselves are never in it.
        Frames("");
        GameObject dirt = Find("Dirt"), sword = Find("Viking_Sword");
        Frames(Aim(dirt) + " left:320,240");
        Assert.DoesNotContain(dirt, Objects);
        Frames(Aim(sword) + " left:320,240");
        Assert.Contains(sword, Objects);
    }

    [Fact]
    public void Right_click_places_dirt_at_the_hit_point_on_ground_only()
    {
        Load(1);
        // Mouse Y -30 turns the view 60 degrees down. From the camera at height 5 + 1.44 = 6.44
        // and z 0.49, the ray meets the ground's top at z = 0.49 + 6.44 / tan 60 = 4.21. The
        // spawner's Dirt comes first in the list, the placed one second.
        Frames("mouse:0,-30 right:320,240");
        List<GameObject> dirt = Objects.FindAll(g => g.name == "Dirt");
        Assert.Equal(2, dirt.Count);
        Assert.Equal("(0.00, 0.00, 4.21)", dirt[1].transform.position.ToString());
        Frames(Aim(Find("Ball")) + " right:320,240");
        Assert.Equal(2, Objects.Count(g => g.name == "Dirt"));
    }

    [Fact]
    public void Spawners_place_dirt_and_sword_in_their_integer_ranges()
    {
        // span(min, max) lists min up to max - 1, so span(-3, 3) is -3 to 2. Over 300 loads every
        // expected value very likely turns up, and SortedSet orders them for the comparison.
        float[] span(int min, int max) => Enumerable.Range(min, max - min).Select(i => (float)i).ToArray();
        var seen = Enumerable.Range(0, 6).Select(_ => new SortedSet<float>()).ToArray();
        for (int i = 0; i < 300; i++)
        {
            Load(1);
            Frames("");
            Transform dirt = Find("Dirt").transform, sword = Find("Viking_Sword").transform;
            Assert.Same(Find("Dirt spawner").transform, dirt.parent);
            Assert.Same(Find("Sword spawner").transform, sword.parent);
            float[] values = { dirt.localPosition.x, dirt.localPosition.y, dirt.localPosition.z, sword.localPosition.x, sword.localPosition.y, sword.localPosition.z };
            for (int axis = 0; axis < 6; axis++)
                seen[axis].Add(values[axis]);
        }
        Assert.Equal(span(-8, 8), seen[0]);
        Assert.Equal(span(-3, 3), seen[1]);
        Assert.Equal(span(-8, 8), seen[2]);
        Assert.Equal(span(-5, 5), seen[3]);
        Assert.Equal(span(0, 1), seen[4]);
        Assert.Equal(span(-5, 5), seen[5]);
    }

    [Fact]
    public void The_coins_spin_builds_up_every_frame()
    {
        Load(1);
        Rigidbody coin = Find("Coin").GetComponent<Rigidbody>();
        Frames("");
        // Each frame adds rotate_speed 90 x 0.02 = 1.80, because AddTorque adds to the angular
        // velocity; three frames give 5.40.
        Assert.Equal("(0.00, 1.80, 0.00)", coin.angularVelocity.ToString());
        Frames("", "");
        Assert.Equal("(0.00, 5.40, 0.00)", coin.angularVelocity.ToString());
    }
}

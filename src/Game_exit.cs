using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_exit : MonoBehaviour, IPointerClickHandler
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires on every frame Escape is held, each time loading build index 0.
        if(Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
    }

    public void OnPointerClick(PointerEventData e)
    {
        // Logs the current scene before returning to build index 0.
        Scene cur_scene = SceneManager.GetActiveScene();

        Debug.Log("current scene name = " + cur_scene.name);
        Debug.Log("current scene build index = " + cur_scene.buildIndex);

        SceneManager.LoadScene(0);
    }
}

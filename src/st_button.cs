using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class st_button : MonoBehaviour, IPointerClickHandler
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerClick(PointerEventData e)
    {
        Scene scene = SceneManager.GetActiveScene();

        Debug.Log("current scene name = " + scene.name);
        Debug.Log("current scene build index = " + scene.buildIndex);

        // Loads build index 1, so the game scene must stay second in the build order. The scene is
        // logged first.
        SceneManager.LoadScene(1);
    }
}

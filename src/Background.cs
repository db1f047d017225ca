using UnityEngine;
using UnityEngine.UI;

public class Background : MonoBehaviour
{
    bool isBlack;
    Image background_img;
    // Start is called before the first frame update
    void Start()
    {
        background_img = GetComponent<Image>();   
    }

    // Update is called once per frame
    void Update()
    {
        // The two colors alternate on every frame, so the image flickers at the frame rate.
        if(isBlack)
        {
            background_img.color = new Color(1, 1, 1, 100 / 255f);
            isBlack = false;
        }
        else
        {
            background_img.color = new Color(0, 0, 0, 100 / 255f);
            isBlack = true;
        }
    }
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Both lifecycle methods are empty, so this component does nothing.
/// </summary>
public class start_button : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {


        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
}

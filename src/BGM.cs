/*
 * Toggles and swaps background music on this object's AudioSource, which Start silences. P pauses
 * or resumes the current clip. L switches to whichever serialized clip isClip1 does not mark as
 * current and plays it from the start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGM : MonoBehaviour
{
    AudioSource bgm;
    [SerializeField]
    AudioClip clip1;
    [SerializeField]
    AudioClip clip2;
    
    /// <summary>
    /// Starts true, so the first L press plays clip2.
    /// </summary>
    bool isClip1 = true;
    
    // Start is called before the first frame update
    void Start()
    {
        bgm = GetComponent<AudioSource>();
        bgm.Stop();
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            if(bgm.isPlaying)
                bgm.Pause();

            else
                bgm.Play();
        }

        if(Input.GetKeyDown(KeyCode.L))
        {
           if(bgm.isPlaying)
           {
               bgm.Stop();
           }

           if(isClip1)
           {
               bgm.clip = clip2;
               bgm.Play();
               isClip1 = false;
           }
           else
           {
               bgm.clip = clip1;
               bgm.Play();
               isClip1 = true;
           }
        }
        
    }
}

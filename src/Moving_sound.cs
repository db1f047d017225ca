/*
 * Plays movement sounds through one AudioSource by swapping its clip on key presses. Each frame, a
 * W, A, S or D press starts the walk clip, and the same press with Shift held restarts the source
 * with the run clip. A Space press then restarts it with the jump clip. All three blocks write the
 * same source in that order, so the last block that matches in a frame decides what is heard.
 */
using UnityEngine;

public class Moving_sound : MonoBehaviour
{
    AudioSource move;
    [SerializeField]
    AudioClip walk;
    [SerializeField]
    AudioClip run;
    [SerializeField]
    AudioClip jump;
    bool iswalk;
    bool isrun;
    bool isjump;

    // Start is called before the first frame update
    void Start()
    {
        move = GetComponent<AudioSource>();
        // Stopping here keeps the source silent until the first key press, even if it was already
        // playing.
        move.Stop();
    }

    // Update is called once per frame
    void Update()
    {
       #region Step Sound

       if(Input.GetKeyDown(KeyCode.A))
       {
           move.clip = walk;
           move.Play();
        }
        else if(Input.GetKeyDown(KeyCode.S))
        {
            move.clip = walk;
            move.Play();
        }
        else if(Input.GetKeyDown(KeyCode.W))
        {
            move.clip = walk;
            move.Play();
        }
        else if(Input.GetKeyDown(KeyCode.D))
        {
            move.clip = walk;
            move.Play();
        }

        #endregion

        #region Run Sound
        // The run clip needs Shift held when a direction key goes down. Because this block runs
        // after the walk block, it then replaces the walk clip.
        if(Input.GetKeyDown(KeyCode.A))
        {
            if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                move.clip = run;
                move.Play();
            }
            
        }
        else if(Input.GetKeyDown(KeyCode.S))
        {
            if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                move.clip = run;
                move.Play();
            }
        }
        else if(Input.GetKeyDown(KeyCode.W))
        {
            if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                move.clip = run;
                move.Play();
            }
        }
        else if(Input.GetKeyDown(KeyCode.D))
        {
            if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                move.clip = run;
                move.Play();
            }
        }

        #endregion

        #region Jump Sound

        // This is checked after the walk and run blocks, so pressing Space in the same frame as a
        // direction key leaves the jump clip playing.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            move.clip = jump;
            move.Play();
        }
        #endregion
    }
}

/*
 * Moves a character with the keyboard and turns it with the mouse by writing its transform each
 * frame, and passes the movement speed to an Animator. Start places the character at a fixed point
 * and caches its components. Update resets the animator speed, applies yaw, then runs a walk step
 * and a run step in turn. The later step overwrites the speed the animator sees.
 */
using UnityEngine;

/// <summary>
/// These attributes make Unity add a Collider, Rigidbody and Animator when the script is attached,
/// so the GetComponent calls in Start find one.
/// </summary>
[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Animator))]
public class controler : MonoBehaviour
{
    [SerializeField]
    float walking_speed;
    [SerializeField]
    float runnig_speed;
    MeshRenderer mesh_renderer;
    bool is_runnig;
    float yaw = 0.0f;
    float pitch = 0.0f;
    public float speedH = 2.0f;
    public float speedV = 2.0f;
    Rigidbody rb;
    Animator animator;
    
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("start");
        transform.position = new Vector3(0.0f, 5.0f, 0.0f);
        mesh_renderer = GetComponent<MeshRenderer>();
        rb = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // This reset comes first so the speed reads 0 on frames with no movement key held.
        animator.SetFloat("speed", 0.0f);

        yaw += speedH * Input.GetAxis("Mouse X");  //마우스를 좌우로 움직이는 만큼 transform을 적용 시켜준다. 
        // Only the y angle is set, so the body turns left and right but never tilts.
        transform.eulerAngles = new Vector3(0, yaw, 0);

        #region walk

        // Only one of W, S, A, D moves the player per frame, in that order. Steps follow the way
        // the player faces after yaw.
        if(Input.GetKey(KeyCode.W))  
        {
            transform.localPosition += walking_speed * Time.deltaTime * transform.forward;
            animator.SetFloat("speed", walking_speed);
        }
        else if(Input.GetKey(KeyCode.S))
        {
            transform.localPosition += walking_speed * Time.deltaTime * -transform.forward;
            animator.SetFloat("speed", walking_speed);
        }
        else if(Input.GetKey(KeyCode.A))
        {
            transform.localPosition += walking_speed * Time.deltaTime * -transform.right;
            animator.SetFloat("speed", walking_speed);
        }
        else if(Input.GetKey(KeyCode.D))
        {
            transform.localPosition += walking_speed * Time.deltaTime * transform.right;
            animator.SetFloat("speed", walking_speed);
        }

        #endregion

        #region run

        // This block runs as well as the walk block, so with Shift held both blocks move the
        // player in the same frame. With walking_speed 2, runnig_speed 5 and a 0.02 s frame, W
        // moves it 0.04 + 0.10 = 0.14 units, and the animator ends at 5.
        if(Input.GetKey(KeyCode.W) && (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
        {
            transform.localPosition += runnig_speed * Time.deltaTime * transform.forward;
            animator.SetFloat("speed", runnig_speed);
        }
        else if(Input.GetKey(KeyCode.S) && (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
        {
            transform.localPosition += runnig_speed * Time.deltaTime * -transform.forward;
            animator.SetFloat("speed", runnig_speed);
        }
        else if(Input.GetKey(KeyCode.A) && (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
        {
            transform.localPosition += runnig_speed * Time.deltaTime * -transform.right;
            animator.SetFloat("speed", runnig_speed);
        }
        else if(Input.GetKey(KeyCode.D) && (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
        {
            transform.localPosition += runnig_speed * Time.deltaTime * transform.right;
            animator.SetFloat("speed", runnig_speed);
        }  
        

        #endregion   
    }

    void OnCollisionEnter(Collision collision)
    {  
        if(collision.gameObject.name == "wooden_bridge_02")
        {
          
        }
        else if(collision.gameObject.name == "tree_house_01")
        {
      
        }
    } // OncollisionEnter

    void OnCollisionStay(Collision c)
    {
        if(c.transform.tag == "ground")
        {
            
        }

    }
    

}

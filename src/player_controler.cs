using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(Animator))]
public class player_controler : MonoBehaviour
{
    MeshRenderer mesh_renderer;
    Rigidbody rb;
    Animator animator;
    [SerializeField]
    float moving_speed;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("start");

        mesh_renderer = GetComponent<MeshRenderer>();
        rb = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // Speed is reset each step so the animator shows 0 with no keys held.
        animator.SetFloat("speed", 0.0f);

        // Separate ifs let keys combine into diagonals. Force is applied each physics step along
        // world axes. The animator gets moving_speed however many keys are held.
        if(Input.GetKey(KeyCode.W))
        {
            rb.AddForce(moving_speed * Vector3.forward);
            animator.SetFloat("speed", moving_speed);
        }
        if(Input.GetKey(KeyCode.S))
        {
            rb.AddForce(moving_speed * Vector3.back);
            animator.SetFloat("speed", moving_speed);
        }
        if(Input.GetKey(KeyCode.A))
        {
            rb.AddForce(moving_speed * Vector3.left);
            animator.SetFloat("speed", moving_speed);
        }
        if(Input.GetKey(KeyCode.D))
        {
            rb.AddForce(moving_speed * Vector3.right);
            animator.SetFloat("speed", moving_speed);
        }
    }
}

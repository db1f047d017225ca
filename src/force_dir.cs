using UnityEngine;

public class force_dir : MonoBehaviour
{
    [SerializeField]
    Vector3 jump_direction;
    [SerializeField]
    float jump_amount;
    Rigidbody rigid;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            // Pushes once per press, scaled by mass. There is no ground check, so presses in the
            // air add more force.
            rigid.AddForce(jump_direction * jump_amount);
        }
    }
}

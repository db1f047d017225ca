using UnityEngine;

public class rotate_coin : MonoBehaviour
{
    [SerializeField]
    Vector3 rotation_direction;
    [SerializeField]
    float rotate_speed;
    Rigidbody rigid;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // Torque is added every physics step.
        rigid.AddTorque(rotate_speed * rotation_direction);
    }
}

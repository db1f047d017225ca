using UnityEngine;

/// <summary>
/// Switches the camera between a near and a far view with C, turns the view with the mouse, removes
/// the clicked object on left click and places dirt on right click.
/// </summary>
public class camera_control : MonoBehaviour
{   
    int view;
    public GameObject dirt;
    float yaw = 0.0f;
    float pitch = 0.0f;
    public float speedH = 2.0f;
    public float speedV = 2.0f;
    Vector3 change1 = new Vector3(-1.0f, 2.0f, -8.0f);
    Vector3 change2 = new Vector3(1.0f, -2.0f, 8.0f);

    // Start is called before the first frame update
    void Start()
    {
        view = 1;
        transform.localPosition = new Vector3(0.0f, 1.44f, 0.49f);
    }

    // Update is called once per frame
    void Update()
    {
        // view is 1 for the near view and -1 for the far view; each C press moves the camera and
        // flips the sign.
        if(Input.GetKeyDown(KeyCode.C) && view == 1 )
        {
            transform.localPosition = new Vector3(-0.75f, 3.27f, -3.7f);
            view = -1;
        }
        else if(Input.GetKeyDown(KeyCode.C) && view == -1)
        {
            transform.localPosition = new Vector3(0.0f, 1.44f, 0.49f);
            view = 1;
        }
        // yaw and pitch add up without limit; pitch is subtracted so moving the mouse up tilts the
        // view up.
        yaw += speedH * Input.GetAxis("Mouse X"); // 마우스를 움직이는 방향, 좌, 우 에 대한 거리
        pitch -= speedV * Input.GetAxis("Mouse Y");

        transform.eulerAngles = new Vector3(pitch, yaw, 0.0f); // transform.eularAngles : 현재 카메라의 회전을 제어, rotation은 비추천

        if(Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;

            if(Physics.Raycast(ray, out hitInfo))
            {
                // Only objects named Viking_Sword survive a left click; any other hit collider's
                // object is destroyed.
                if(hitInfo.transform.name != "Viking_Sword")
                    Destroy(hitInfo.collider.gameObject);
            }
        }

        if(Input.GetMouseButtonDown(1))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;

            if(Physics.Raycast(ray, out hitInfo))
            {
                // Dirt appears only on objects tagged ground, at the exact hit point and with no
                // rotation.
                if(hitInfo.transform.tag == "ground")
                    Instantiate(dirt, hitInfo.point, Quaternion.identity);
            }
        }
    }

}

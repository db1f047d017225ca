using UnityEngine;

public class Dirt_spawner : MonoBehaviour
{
    public Transform dirt;
    // Start is called before the first frame update
    void Start()
    {
        Transform spawned = Instantiate(dirt);
        spawned.parent = transform;
        // Random.Range with ints leaves out the max, so x and z fall in -8..7 and y in -3..2,
        // relative to the spawner.
        spawned.localPosition = new Vector3(Random.Range(-8, 8), Random.Range(-3, 3), Random.Range(-8, 8));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

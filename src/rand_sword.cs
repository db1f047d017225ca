using UnityEngine;

public class rand_sword : MonoBehaviour
{
    public Transform dirt;
    // Start is called before the first frame update
    void Start()
    {
        Transform spawned = Instantiate(dirt);
        spawned.parent = transform;
        // The integer range leaves out the max, so x and z fall in -5..4, with y level with the
        // spawner.
        spawned.localPosition = new Vector3(Random.Range(-5, 5), 0, Random.Range(-5, 5));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

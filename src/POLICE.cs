using UnityEngine;

public class POLICE : MonoBehaviour
{
    float time;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // A patrol removes itself after 15 s, matching the interval its spawner counts for the
        // slot.
        time += Time.deltaTime;
        if (time >= 15)
        {
            Destroy(this.gameObject);
        }
    }
}

/*
 * Left-hand twin of random_spone_r. It spawns WOMAN1 or GIRL1 at (-6.5, 7) after a random wait,
 * first 4 to 6 s and then minTime to maxTime. It holds pop_left and the matching type flag for 2.8
 * s.
 */
using UnityEngine;

public class random_sponer_left : MonoBehaviour
{
    public float minTime = 5.0f;
    public float maxTime = 8.0f;

    public GameObject WOMAN1;
    public GameObject GIRL1;

    public GameObject selected;
    
    public float enemy;

    float interval;
    float time;
    // Start is called before the first frame update
    void Start()
    {
        interval = Random.Range(4.0f, 6.0f);
    }


    public float pop_interval;

    public bool popWOMAN1;
    public bool popGIRL1;
    public bool pop_left;
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > interval)
        {
           
            // Random.Range with ints never returns 3, so exactly one case runs.
            enemy = Random.Range(1, 3);
            switch (enemy)
            {
                case 1:
                    selected = WOMAN1;
                    popWOMAN1 = true;
                    break;
                case 2:
                    selected = GIRL1;
                    popGIRL1 = true;
                    break;
            }
            Vector3 pos = new Vector3(-6.5f, 7f, 0);
            Instantiate(selected, pos, Quaternion.identity);
            pop_left = true;
            time = 0;
            // time restarts at each spawn, so each interval is measured from spawn to spawn.
            interval = GetRandomTime();


        }
        if (pop_left)
        {
            pop_interval += Time.deltaTime;
        }


        // Clearing all three flags at once ends KOSENBOY's push and lets SCORE's latch reset.
        if (pop_interval >= 2.8)
        {
            pop_left = false;
            popGIRL1 = false;
            popWOMAN1 = false;
            pop_interval = 0;
        }

    }

    float GetRandomTime()
    {
        return  Random.Range(minTime, maxTime);
    }

}

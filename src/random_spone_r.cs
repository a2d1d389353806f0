/*
 * Spawns one of two prefabs at the top right on a random timer and raises flags that KOSENBOY and
 * SCORE read for 2.8 seconds after each spawn. The first spawn comes after 4 to 6 s, and later
 * ones after minTime to maxTime seconds.
 */
using UnityEngine;

public class random_spone_r: MonoBehaviour
{
    public float minTime = 5.0f;
    public float maxTime = 8.0f;

    public GameObject WOMAN2;
    public GameObject GIRL2;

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


    public bool popWOMAN2;
    public bool popGIRL2;
    public bool pop_right;
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > interval)
        {

            // The int overload leaves out the upper bound, so enemy is 1 or 2.
            enemy = Random.Range(1, 3);
            switch (enemy)
            {
                case 1:
                    selected = WOMAN2;
                    popWOMAN2 = true;
                    break;
                case 2:
                    selected = GIRL2;
                    popGIRL2 = true;
                    break;
            }
            Vector3 pos = new Vector3(6.5f, 7f, 0);
            Instantiate(selected, pos, Quaternion.identity);
            // pop_right joins the type flag chosen above; all three stay set until pop_interval
            // reaches 2.8 s.
            pop_right = true;
            time = 0;
            interval = GetRandomTime();
            

        }
        if (pop_right)
        {
            // Counts only while pop_right is set, so the 2.8 s runs from the spawn.
            pop_interval += Time.deltaTime;
        }
        
        if(pop_interval >= 2.8)
        {
            pop_right = false;
            popGIRL2 = false;
            popWOMAN2 = false;
            pop_interval = 0;
        }
        
    }

    float GetRandomTime()
    {
        return Random.Range(minTime, maxTime);
    }
}

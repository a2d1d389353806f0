/*
 * Spawns a runner from the bottom left or right every 20 to 40 s by default, after a 2-second
 * on-screen warning that names the side. Update picks the side and starts pop_anaunce. The
 * coroutine spawns the runner and raises pop_runner, which KOSENBOY reads with pop_rand to push
 * the player toward that side for 1.5 s. The pop flag holds from the choice until that window
 * ends, so no second choice is made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class spone_runner : MonoBehaviour
{
    public GameObject RUNNER;
    public Text text_anaunce;
    public float minTime = 20.0f;
    public float maxTime = 40.0f;
    
    

    float interval;
    float time;
    public int pop_rand;
    private Vector3 pos1;
    public bool pop_runner;
    private float pop_interval;
    private bool one_pop;
    private string side;
    private bool pop;
    // Start is called before the first frame update
    void Start()
    {
        interval = Random.Range(minTime, maxTime);
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > interval&&pop == false)
        {

            // pop_rand is 1 or 2; KOSENBOY turns 1 into a positive push and 2 into a negative one.
            pop_rand = Random.Range(1, 3);
            switch (pop_rand)
            {
                case 1:
                    pos1 = new Vector3(-5f, -7f, 0);
                    side = "左";
                    break;
                case 2:
                    pos1 = new Vector3(5f, -7f, 0);
                    side = "右";
                    break; 
            }
            pop = true;
            // The coroutine is started by name, so it must keep the name pop_anaunce.
            StartCoroutine("pop_anaunce");
        }
        if (pop_runner)
        {
            pop_interval += Time.deltaTime;
        }

        // After 1.5 s of pop_runner every flag resets, and the next runner can be chosen once time
        // passes the new interval.
        if (pop_interval >= 1.5)
        {
            pop_runner = false;
            pop_interval = 0;
            one_pop = false;
            pop = false;
        }
        
    }
    float GetRandomTime()
    {
        return Random.Range(minTime, maxTime);
    }
    /// <summary>
    /// The warning shows for 2 s before the runner appears; side is "左" or "右".
    /// one_pop keeps a second coroutine from spawning a duplicate.
    /// </summary>
    IEnumerator pop_anaunce()
    {
        text_anaunce.text = side + " ▲RUNNER 注意!!▲";
        text_anaunce.enabled = true;
        yield return new WaitForSeconds(2.0f);
        if (one_pop == false)
        {
            Instantiate(RUNNER, pos1, Quaternion.identity);
            Debug.Log("Runner.pop");
            pop_runner = true;
            time = 0;
            // A new wait is drawn only when a runner actually spawns.
            interval = GetRandomTime();
            one_pop = true;
        }
        
        text_anaunce.text = "";
        text_anaunce.enabled = false;

    }
}

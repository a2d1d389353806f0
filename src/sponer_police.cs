/*
 * Spawns up to three police objects at fixed spots once 20 s have passed, and keeps pop_police as
 * the number now active, which KOSENBOY turns into a tighter tilt limit. On each physics step a
 * random draw can claim a free slot. Each slot stays taken for 15 s, then frees and lowers the
 * count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sponer_police : MonoBehaviour
{
    public GameObject POLICE;
    float interval = 15;
    public bool Timeend;
    public int policerand;
    /// <summary>
    /// Ranges from 0 to 3, one for each occupied slot.
    /// </summary>
    public int pop_police = 0;
    private Vector3 pos1 = new Vector3(0f, 0f, 0);
    private Vector3 pos2 = new Vector3(1.0f, 1.1f, 0);
    private Vector3 pos3 = new Vector3(-1.0f, 1.1f, 0);
    bool POLI1;
    bool POLI2;
    bool POLI3;
    float time1;
    float time2;
    float time3;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("three");
    }
    /// <summary>
    /// Started by name from Start. Until it sets Timeend, policerand keeps its default of 0, which
    /// matches no case.
    /// </summary>
    IEnumerator three()
    {
        yield return new WaitForSeconds(20.0f);
        Timeend = true;
    }
    // Update is called once per frame
    void FixedUpdate()
    {

        if (Timeend == true)
        {
            // Draws 1 to 5999. Per step, slot 1 matches six values, slot 2 four and slot 3 three,
            // so slot 1 fills most often.
            policerand = Random.Range(1, 6000);
        }

        switch (policerand)
        {
            case 30:
            case 40:
            case 50:
            case 60:
            case 70:
            case 80:
                // A taken slot ignores more hits, so one spot never holds two police.
                if (POLI1 == false)
                {
                    Instantiate(POLICE, pos1, Quaternion.identity);
                    POLI1 = true;
                    Debug.Log("POLI1_pop");
                    pop_police++;
                } 
            break;
            case 31:
            case 41:
            case 51:
            case 61:
                if (POLI2 == false)
                {
                    Instantiate(POLICE, pos2, Quaternion.identity);
                    POLI2 = true;
                    Debug.Log("POLI2_pop");
                    pop_police++;
                }
                break;
            case 32:
            case 42:
            case 52:
                if (POLI3 == false)
                {
                    Instantiate(POLICE, pos3, Quaternion.identity);
                    POLI3 = true;
                    Debug.Log("POLI3_pop");
                    pop_police++;
                }
                break;
        }
        if (POLI1 == true)
        {
            time1 += Time.deltaTime;
        }
        if (POLI2 == true)
        {
            time2 += Time.deltaTime;
        }
        if (POLI3 == true)
        {
            time3 += Time.deltaTime;
        }
        // interval equals the 15-second lifetime in POLICE, so the count drops about when the
        // object goes away.
        if (time1 >= interval)
        {
            pop_police--;
            POLI1 = false;
            time1 = 0;
            Debug.Log("POLI1_destroy");
        }
        if (time2 >= interval)
        {
            pop_police--;
            POLI2 = false;
            time2 = 0;
            Debug.Log("POLI2_destroy");
        }
        if (time3 >= interval)
        {
            pop_police--;
            POLI3 = false;
            time3 = 0;
            Debug.Log("POLI3_destroy");
        }
    }
}

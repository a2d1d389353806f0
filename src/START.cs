using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class START : MonoBehaviour
{
    public Text Start_text;
    // Start is called before the first frame update
    void Start()
    {
        // The 3-2-1-START countdown takes 4 s in total, the same delay SCORE waits before timing.
        StartCoroutine("COUNT");
    }

    IEnumerator COUNT()
    {
        Start_text.text = "3";
        yield return new WaitForSeconds(1.0f);
        Start_text.text = "2";
        yield return new WaitForSeconds(1.0f);
        Start_text.text = "1";
        yield return new WaitForSeconds(1.0f);
        Start_text.text = "START";
        yield return new WaitForSeconds(1.0f);
        // Only the text is disabled; the object stays active.
        Start_text.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
    }
}

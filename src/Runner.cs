using UnityEngine;

public class Runner : MonoBehaviour
{
    public Vector3 pos;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Runs upward 0.2 units per physics step and removes itself once above y = 7.
        pos = this.transform.position;
        if (pos.y > 7)
        {
            DESTOROY();
        }
    }
    private void FixedUpdate()
    {
        this.transform.Translate(0f, 0.2f, 0f);
    }
    void DESTOROY()
    {
        Destroy(this.gameObject);
    }
}

using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Vector3 pos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves down 0.1 units per physics step and removes itself once below y = -7, past the
        // bottom of the play area.
        pos = this.transform.position;
        if (pos.y < -7)
        {
            DESTOROY();
        }
    }
    private void FixedUpdate()
    {
        this.transform.Translate(0f, -0.1f, 0f);
    }
    public void DESTOROY()
    {
        Destroy(this.gameObject);
    }
}

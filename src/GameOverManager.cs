/*
 * Hides the game-over panel, text and button at start, then polls the player object's GAMEOVER
 * flag every frame and shows all three with "GAME OVER" once it is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour
{
    KOSENBOY script;
    public GameObject finish_screen;
    public Text finish_text;
    public GameObject finish_Button;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a scene object named "KOSEN BOY" when Start runs, because Update reads its flag.
        script = GameObject.Find("KOSEN BOY").GetComponent<KOSENBOY>();
        finish_screen.SetActive(false);
        finish_Button.SetActive(false);
        finish_text.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (script.GAMEOVER == true)
        {
            
            finish_screen.SetActive(true);
            finish_text.enabled = true;
            finish_text.text = "GAME OVER";
            finish_Button.SetActive(true);
        }
    }
}

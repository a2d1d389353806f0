/*
 * Switches the title screen to the explanation view. The photo and SYOKYO start hidden; a click
 * shows them and hides this button, the text and StartB.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SETUMEI_BUTTON : MonoBehaviour
{
    public GameObject photo;
    public GameObject SYOKYO;
    public GameObject text;
    public GameObject StartB;
    // Start is called before the first frame update
    void Start()
    {
        photo.SetActive(false);
        SYOKYO.SetActive(false);
    }

    public void OnClick()
    {
        photo.SetActive(true);
        SYOKYO.SetActive(true);
        this.gameObject.SetActive(false);
        text.SetActive(false);
        StartB.SetActive(false);
    }
}

/*
 * Leaves the explanation view on click by hiding the photo and this object, then showing the text,
 * StartB and SETUMEI again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SYOUKYO : MonoBehaviour
{
    public GameObject photo;
    public GameObject text;
    public GameObject StartB;
    public GameObject SETUMEI;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnClick()
    {
        photo.SetActive(false);
        this.gameObject.SetActive(false);
        text.SetActive(true);
        StartB.SetActive(true);
        SETUMEI.SetActive(true);
    }
}

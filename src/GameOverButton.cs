/*
 * Button handler that loads the Title scene, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverButton : MonoBehaviour
{
    public void OnClick()
    {
        SceneManager.LoadScene("Title",LoadSceneMode.Single);

    }
}

/*
 * Loads the scene at build index 6 whenever clickToLastScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BtnForLastScene : MonoBehaviour
{
    public void clickToLastScene() {
        SceneManager.LoadScene(6);
    }

}

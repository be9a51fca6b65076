/*
 * Starts a new game by loading build index 1, or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuFunction : MonoBehaviour
{
    public void playNewGame() {
        SceneManager.LoadScene(1);
    }

    public void exitGame() {
        Application.Quit();
    }
}

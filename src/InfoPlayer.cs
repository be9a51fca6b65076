/*
 * Keeps the last text passed to readStringInput, then changeScence saves it in PlayerPrefs as
 * PlayerName and loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class InfoPlayer : MonoBehaviour
{
    public string InputText;

    public void changeScence()
    {
        PlayerPrefs.SetString("PlayerName",InputText);
        Debug.Log(InputText);
        PlayerPrefs.Save();
        SceneManager.LoadScene(2);
    }

    public void readStringInput(string s)
    {
        InputText = s;
    }
}

/*
 * Shows the saved player name and the integer stored under that name as the finish time;
 * loadToNextScene loads scene 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Score : MonoBehaviour
{
    public Text playerName_Show;
    public Text time_Show;
    void Awake()
    {
        string playerName = PlayerPrefs.GetString("PlayerName");
        
        playerName_Show.text = PlayerPrefs.GetString("PlayerName");
        time_Show.text = PlayerPrefs.GetInt(playerName)+"";
        
    }

    public void loadToNextScene()
    {
        SceneManager.LoadScene(5);
    }
}

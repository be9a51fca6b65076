/*
 * On each Awake, appends one leaderboard record: the saved PlayerName and the integer stored under
 * that name go to Player_N_Name and Player_N_Time, and the NumberOfPlayers counter then rises by
 * one.
 */
using UnityEngine;

public class Player {
    public string namePlayer = "";
    public int timeFinished;
}

public class ManagePlayer : MonoBehaviour
{
    private void Awake() {
        int numberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers");
        
        string name = "Player_" + numberOfPlayers;
        string playerName = PlayerPrefs.GetString("PlayerName");
        
        int timeFinished = PlayerPrefs.GetInt(playerName);

        PlayerPrefs.SetString(name+"_Name",playerName);
        PlayerPrefs.SetInt(name+"_Time",timeFinished);
        numberOfPlayers++;

        PlayerPrefs.SetInt("NumberOfPlayers",numberOfPlayers);
    }

}

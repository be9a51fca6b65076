/*
 * Builds a leaderboard from the PlayerPrefs records written by ManagePlayer. It reads
 * NumberOfPlayers entries keyed Player_i_Name and Player_i_Time, sorts them by ascending time, and
 * fills up to five name and time text pairs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TopListManage : MonoBehaviour
{
    public Text playerName_Top1;
    public Text playerTime_Top1;
    public Text playerName_Top2;
    public Text playerTime_Top2;
    public Text playerName_Top3;
    public Text playerTime_Top3;
    public Text playerName_Top4;
    public Text playerTime_Top4;
    public Text playerName_Top5;
    public Text playerTime_Top5;

    void Awake()
    {
        List<Player> players = new List<Player>();
        int numberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers");
        for(int i =0; i < numberOfPlayers; i++)
        {
            string playerName = "";
            int playerTime = 0;
            string name ="Player_"+i + "_Name";
            string time ="Player_"+i+ "_Time";
            // Missing keys read as an empty name and time 0, and such a record sorts to the top.
            playerName = PlayerPrefs.GetString(name);
            playerTime = PlayerPrefs.GetInt(time);
            Player player = new Player();
            player.namePlayer = playerName;
            player.timeFinished = playerTime;
            players.Add(player);
        }
        Debug.Log(players.Count);
        
        // OrderBy is ascending and stable, so the smallest time ranks first and ties keep their
        // stored order: times 40, 25, 40 become 25, 40, 40.
        players =players.OrderBy(player => player.timeFinished).ToList();

        foreach(Player p in players)
        {
            Debug.Log(p.namePlayer + "   "+ p.timeFinished);
        }

        // Each slot is filled only if that many records exist; with three records, slots 4 and 5
        // keep whatever text they already had.
        if (players.Count > 0)
        {
            playerName_Top1.text = players[0].namePlayer;
            playerTime_Top1.text = players[0].timeFinished + "";
        }
        
        if (players.Count > 1)
        {
            playerName_Top2.text = players[1].namePlayer;
            playerTime_Top2.text = players[1].timeFinished + "";
        }
        
        if (players.Count > 2)
        {
            playerName_Top3.text = players[2].namePlayer;
            playerTime_Top3.text = players[2].timeFinished + "";
        }

        if (players.Count > 3)
        {
            playerName_Top4.text = players[3].namePlayer;
            playerTime_Top4.text = players[3].timeFinished + "";
        }
        
        if (players.Count > 4)
        {
            playerName_Top5.text = players[4].namePlayer;
            playerTime_Top5.text = players[4].timeFinished + "";
        }
    }
}

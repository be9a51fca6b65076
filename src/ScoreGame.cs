/*
 * Keeps a kill count, score and player name on one static instance, and can overwrite them from
 * JSON shaped like ScoreData.
 */
using UnityEngine;
[System.Serializable]
public class ScoreData
{
    public string playerName = "";
    public int kill;
    public int score;

    public ScoreData(string playerName,int kill, int score)
    {
        this.playerName = playerName;
        this.kill = kill;
        this.score = score;
    }
}
[System.Serializable]
public class ScoreGame : MonoBehaviour
{
    public static ScoreGame instance;
    
    [SerializeField] protected string namePlayer = "";
    [Header("Score")]
    [SerializeField] protected int kill;
    [SerializeField] protected int score;
    
    private void Awake() {
        // A second instance only logs an error, then replaces the first as the static reference.
        if (instance != null) {
            Debug.LogError("Only 1 ScoreGame allow");
        }
        instance = this;
    }

    public virtual void Kill() => kill++;
    
    public virtual int GetKill() => kill;
    

    
    public virtual void FromJson(string jsonString)
    {
        ScoreData data = JsonUtility.FromJson<ScoreData>(jsonString);
        // JSON keys match ScoreData field names; a null result leaves all three fields unchanged.
        if (data == null) return;
        kill = data.kill;
        namePlayer = data.playerName;
        score = data.score;
    }
}

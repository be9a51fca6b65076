/*
 * Ends a round once the player dies or wins, saving elapsed real time as a score under the stored
 * player name and then loading an end scene after a delay. Awake records the start time, and
 * Update polls both states every frame. The lose path plays the Dead animation and loads scene 4,
 * while the win path loads scene 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckEndGame : MonoBehaviour
{
    private PlayerCtrl playerCtrl;
    public float startTime;

    private void Awake() {
        playerCtrl = GetComponent<PlayerCtrl>();
        startTime = Time.realtimeSinceStartup;
    }
    // Update is called once per frame
    void Update() {
        if (playerCtrl.playerStatus.isDead()) {
            float time = Time.realtimeSinceStartup;
            // Whole seconds since Awake minus one; for example, 12.7 s elapsed gives 11.
            int score = (int)(time - startTime)-1;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("PlayerName"),score);
            StartCoroutine(loseGame(1.5f));
            // The game ends once: the score stays as it was at the end, and the coroutine runs on.
            enabled = false;
        }
        
        // Disabling in the branch above does not end this frame's Update, so this check still runs
        // in that same frame.
        if (playerCtrl.winCheck.isWin()) {
            float time = Time.realtimeSinceStartup;
            int score =(int)(time - startTime)-1;
            PlayerPrefs.SetInt(PlayerPrefs.GetString("PlayerName"), score);
            StartCoroutine(winGame(1.5f));
            enabled = false;
            
        }
    }

    IEnumerator winGame(float delay) {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(3);
    }

    IEnumerator loseGame(float delay) {
        // The death animation starts at once, and the scene changes 1.5 s later.
        playerCtrl.animator.SetTrigger("Dead");
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(4);
    }
}

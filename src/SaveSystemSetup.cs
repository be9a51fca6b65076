/*
 * Initializes SaveSystem with the configured file name on Awake and can keep itself alive across
 * scene loads. It writes to disk when the application quits.
 */
using UnityEngine;

public class SaveSystemSetup : MonoBehaviour {
    [SerializeField]
    private string fileName = "Profile.bin";

    [SerializeField]
    private bool dontDestroyOnLoad;

    private void Awake() {
        SaveSystem.Initialize(fileName);

        if (dontDestroyOnLoad) {
            DontDestroyOnLoad(transform.gameObject);
        }
    }

    private void OnApplicationQuit() {
        SaveSystem.SaveToDisk();
    }
}

using UnityEngine;

public class ClearData_FormScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {
        // Wipes every PlayerPrefs key, including player names and scores, whenever this scene
        // starts.
        PlayerPrefs.DeleteAll();
    }
}

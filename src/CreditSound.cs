using UnityEngine;

public class CreditSound : MonoBehaviour
{
    public AudioSource musicAudioSource;
    public AudioClip outroClip;

    // Start is called before the first frame update
    void Start() {
        // The clip is set before Play, so the outro starts at scene load.
        musicAudioSource.clip = outroClip;
        musicAudioSource.Play();
    }
}

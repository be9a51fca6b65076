/*
 * Keeps one music and effects player alive across scene loads. The first instance persists and
 * starts the music clip, and later copies destroy themselves. PlaySFX plays a clip one-shot at the
 * volume last given to SetSFXVolume.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    private static Sound instance;
    public AudioSource musicAudioSource;
    public AudioSource sfxAudioSource;
    public AudioClip musicClip;
    public AudioClip ATKClip;
    public AudioClip jumpClip;
    public AudioClip upgradeClip;
    public AudioClip teleClip;
    public AudioClip outroClip;
    private float sfxVolume = 1.0f;
    private void Awake() {  
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject); 
        } else {
            Destroy(gameObject); 
        }
    }

    private void Start() {
        musicAudioSource.clip = musicClip;
        musicAudioSource.Play();
    }
    public static Sound GetInstance() {  
        return instance;
    }


    public void PlaySFX(AudioClip sfxClip) {
       
        sfxAudioSource.clip = sfxClip;
        sfxAudioSource.volume = sfxVolume;
        sfxAudioSource.PlayOneShot(sfxClip);
    }

    public void SetSFXVolume(float volume) {
        // Clamp01 keeps the value within 0 to 1, so 1.5 becomes 1 and -0.2 becomes 0.
        sfxVolume = Mathf.Clamp01(volume); 
    }

}

/*
 * Acts as a one-time upgrade chest. The first Player-tagged contact plays the upgrade sound and
 * Open animation, and swaps the Samurai object's animator controller for the override. It also
 * raises its HP and max HP to 800, speed to 10 and jump height to 8, then refreshes the health
 * bar.
 */
using UnityEngine;

public class UpGrade : MonoBehaviour
{
    public GameObject superSamurai;
    public Transform samuraiTransform;
    public Transform superSamurai_Transform;
    public Animator animator;
    public AnimatorOverrideController animatorOveride;
    public PlayerCtrl playerCtrl;
    public bool hasBeenCalled;
    public GameObject Samurai;
    public GameObject Chest;

    public HP HealthBar;

    public bool isOpen;
    public Sound sound;
    void Start()
    {
        // Samurai and Chest are found by name once here, so objects with those names must exist
        // and be active when the scene starts.
        animator = GetComponent<Animator>();
        Samurai = GameObject.Find("Samurai");
        Chest = GameObject.Find("Chest");
        sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Both isOpen and hasBeenCalled are set on the first contact, so later entries do nothing.
        if(isOpen)
        {
            return;
        }
        if (collision.gameObject.tag == "Player" && !hasBeenCalled)
        {
            sound.SetSFXVolume(1.0f);
            sound.PlaySFX(sound.upgradeClip);
            animator.SetTrigger("Open");
            hasBeenCalled = true;
                             
            Samurai.GetComponent<Animator>().runtimeAnimatorController = animatorOveride ;
            Samurai.GetComponent<PlayerStatus>().HP = 800;
            Samurai.GetComponent<DamageReceiver>().maxHP = 800;
            Samurai.GetComponent<PlayerAction>().speed = 10f;
            Samurai.GetComponent<PlayerAction>().height = 8f;
            HealthBar.updateHP(800,800);

            
            
            Tele(Chest.transform);
            isOpen = true;

        }
    }

    void Update()
    {
        if(superSamurai != null)
        {   
            superSamurai_Transform = superSamurai.transform;
        }
    }

    void Tele(Transform targetTransform)
    {
    }
    
}

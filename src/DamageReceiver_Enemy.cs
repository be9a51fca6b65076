using UnityEngine;

public class DamageReceiver_Enemy : MonoBehaviour
{
    private Animator animator; //use for changing a state of animator.
    public EnemyStatus enemyStatus;
    public EnemyCtrl enemyCtrl;
    public Sound sound;
    public GameObject bloodImpactPrefab; // Prefab for blood impact effect


    private void Awake() {
        // Throws in Awake if no object is tagged Sound.
        sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        animator = GetComponent<Animator>();
        enemyCtrl = GetComponent<EnemyCtrl>();

        // Matched by object name, so renaming the player's hitbox stops all enemy damage.
        if (collision.gameObject.name == "Attack Collider") {
            // When meet get a damage form attack object.
            enemyCtrl.enemyStatus.HP -= 5;
            Debug.Log("Hurt"); // for Debug
            animator.SetTrigger("Hurt");  //change the state of animator to Hurt state.
            // Volume is forced to full before each hit sound.
            sound.SetSFXVolume(1.0f);
            sound.PlaySFX(sound.ATKClip);
            Instantiate(bloodImpactPrefab, transform.position, Quaternion.identity);
        }
    }
}

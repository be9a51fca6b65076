using UnityEngine;

public class EnemyStatus : MonoBehaviour {
    public int HP = 10;
    public EnemyCtrl enemyCtrl;
    private Animator animator;

    private void Awake() {
        enemyCtrl = GetComponent<EnemyCtrl>();
    }

    // Update is called once per frame
    void Update() {
        checkDead();
    }

    void checkDead() {
        animator = GetComponent<Animator>();
        if (HP <= 0) { //when the enemy's HP hit 0 and below.
            animator.SetTrigger("Dead"); // set animator to dead state.
            // The delay lets the Dead animation play before removal.
            Invoke("Destroy",3f);
            // Dies once; the invoke still runs with updates off.
            enabled = false;
        }
    }
    /// <summary>
    /// Invoke finds this method by name, so renaming it breaks the delayed removal.
    /// </summary>
    void Destroy() {
        Destroy(gameObject);
    }
}

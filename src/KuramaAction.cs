/*
 * Drives the boss every frame: it finds the tagged player, picks an attack by distance and
 * cooldown, turns to face the player and handles death. Attacks start only through animator
 * triggers. Once HP reaches zero, isAlive goes false, which stops all later Update work until the
 * object is destroyed two seconds later.
 */
using UnityEngine;

public class KuramaAction : MonoBehaviour
{
    public KuramaCtrl kuramaCtrl;
    public float detectionRange = 100f;
    public float shootingRange = 15f;
    public float explosiveRange = 100f;
    public float explosiveCooldown = 5f;
    public float shootCooldown = 1f;
    public Transform playerTransform;
    private float lastExplosionTime;
    private float lastShootTime;
    public bool readyAttack;

    public bool isAlive = true;
    private bool isOpposite = true;

    private Rigidbody2D rb;

    private void Awake() {
        kuramaCtrl = GetComponent<KuramaCtrl>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Update() {
        if (!isAlive) {
            return;
        }
        findPlayer();
        // No player counts as out of every range.
        float distance = playerTransform == null ? float.PositiveInfinity : Vector3.Distance(transform.position, playerTransform.position);

        if (distance <= detectionRange) {
            readyAttack = true;
            // The explosive check runs first, so with both ranges at 100 it applies at any
            // detected distance. Shooting is tried only in frames where the explosion is still
            // cooling down and the player is within 15.
            if (distance <= explosiveRange && Time.time - lastExplosionTime >= explosiveCooldown && readyAttack) {
                Debug.Log("In explosiveRange");
                kuramaCtrl.animator.SetTrigger("Attack");
                // The cooldown is measured from this Time.time stamp. Because the stamp starts at
                // zero, the first explosion waits until Time.time reaches 5.
                lastExplosionTime = Time.time;
            }
            else if (distance <= shootingRange && Time.time - lastShootTime >= shootCooldown && readyAttack) {
                Debug.Log("In shootingRange");
                kuramaCtrl.animator.SetTrigger("Attack3");
                lastShootTime = Time.time;
            }
        }
        else {
            readyAttack = false;
        }
        flip();

        if (kuramaCtrl.kuramaStatus.isDead() == true) {
            readyAttack = false;
            kuramaCtrl.animator.SetTrigger("Dead");
            // Sets an upward speed of 1 while keeping the horizontal motion.
            rb.velocity = new Vector2(rb.velocity.x, 1f);
            isAlive = false;
            Destroy(gameObject, 2f);
        }
    }
    public void findPlayer() {
        GameObject playerObject = GameObject.FindWithTag("Player");
        if (playerObject == null) {
            playerTransform = null;
        }
        if (playerObject != null) {

            playerTransform = playerObject.transform;

        }
    }

    void flip() {
        if (playerTransform == null) {
            return;
        }
        float playerPos = playerTransform.position.x;
        float bossPos = transform.position.x;

        // Flips only when the player's side disagrees with the isOpposite flag, then toggles the
        // flag so that each crossing causes one flip.
        if ((playerPos < bossPos && !isOpposite) || (playerPos > bossPos && isOpposite)) {
            isOpposite = !isOpposite;
            transform.localScale = new Vector3(transform.localScale.x * -1,
                                               transform.localScale.y, transform.localScale.z);

        }
    }
}

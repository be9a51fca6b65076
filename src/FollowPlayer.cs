using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public float speed = 6f;
    public GameObject Player;
    public float disLimit = 0.5f;
    public float detectionRange = 15f;
    public float attackRange = 3f;
    public bool readyAttack = true;
    private Animator animator;

    public Transform playerTransform;

    public float timeBetweenAttacks = 2f; // Khoảng thời gian giữa các cú tấn công
    private float timer = 0f; // Đếm 
    private bool isOpposite;

    void Start() {
        Player = GameObject.FindGameObjectWithTag("Player");
        if (Player != null) {
            playerTransform = Player.transform;
        }
        animator = GetComponent<Animator>();
    }

    void Update() {
        // Re-queried every frame so the chase follows whichever object currently has the Player
        // tag.
        Player = GameObject.FindGameObjectWithTag("Player");
        if (Player != null) {
            playerTransform = Player.transform;
        }
        else {
            // With no player there is nothing to chase.
            return;
        }

        float distance = Vector3.Distance(transform.position, playerTransform.position);
        // The timer keeps running out of range, so an attack can fire as soon as the player enters
        // range.
        timer += Time.deltaTime;
        
        if (distance <= detectionRange) {
            follow();
            flip();
            if (timer >= timeBetweenAttacks) {
                animator.SetTrigger("Attack");
                timer = 0f;
            }
        }
    }

    /// <summary>
    /// Stops disLimit short of the player. With the player 5 units away and disLimit 0.5, the
    /// target is 4.5 units along the line.
    /// </summary>
    void follow() {
        // Calculate the distance between the enemy and the player
        Vector3 distance = Player.transform.position - transform.position;

        // Check if the enemy is close to the player
        if (distance.magnitude >= disLimit) {
            // Calculate the target position, which is a certain distance behind the player
            Vector3 targetPosition = Player.transform.position - distance.normalized * disLimit;

            // Move the enemy towards the target position
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, targetPosition, speed * Time.deltaTime);
        }
    }

    void flip() {
        float playerPos = Player.transform.position.x;
        float enemyPos = transform.position.x;

        // Flips only when the player crosses sides, because isOpposite stores the facing and keeps
        // scale from being negated every frame.
        if ((playerPos < enemyPos && !isOpposite) || (playerPos > enemyPos && isOpposite)) {
            isOpposite = !isOpposite;
            transform.localScale = new Vector3(transform.localScale.x * -1,
                                               transform.localScale.y, transform.localScale.z);

        }
    }
}

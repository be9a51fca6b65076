/*
 * Spawns boss attacks: Shoot fires a projectile from the boss along its facing, and Explosive
 * places a short-lived explosion at the player's position.
 */
using UnityEngine;

public class ShootingSkill : MonoBehaviour {
    public Animator animator;
    public GameObject shootPrefab;
    public GameObject explosionPrefab;
    public Transform firePoint;
    public Transform explosivePoint;
    public GameObject player;
    public float speed = 10f;

    private void Awake() {
        animator = GetComponent<Animator>();
        firePoint = transform;
        GameObject playerObject = GameObject.FindWithTag("Player");
        if (playerObject != null) {
            // The player's transform is captured once here, and each explosion uses its position
            // at call time.
            explosivePoint = playerObject.transform;
        }
    }

    public void Shoot() {
        GameObject bullet = Instantiate(shootPrefab, firePoint.position, firePoint.rotation);
        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

        // A negative x scale means the sprite is flipped, so the bullet travels along -right. With
        // speed 10 the velocity magnitude is 10 in either direction.
        if (transform.localScale.x < 0) {
            bulletRb.velocity = -firePoint.right * speed;
        }
        else {
            bulletRb.velocity = firePoint.right * speed;
        }
        Debug.Log("Shoot");

    }

    public void Explosive() {
        Debug.Log("Explosion");
        GameObject explosion = Instantiate(explosionPrefab, explosivePoint.position, explosivePoint.rotation);
        // The explosion object is removed after 0.6 s.
        Destroy(explosion, 0.6f);
        Debug.Log(explosivePoint.position);
    }
}

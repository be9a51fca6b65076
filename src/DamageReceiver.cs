/*
 * Applies fixed HP damage to the player from trigger contacts and keeps a health bar in step.
 * Start takes the player's current HP as the maximum, so the bar begins full. Each hit subtracts
 * an amount chosen by collider name or tag (5, 15 or 50), then redraws the bar as HP over that
 * maximum and plays Hurt.
 */
using UnityEngine;

public class DamageReceiver : MonoBehaviour
{
    private Animator animator;
    public PlayerCtrl playerCtrl;
    public float maxHP;
    public HP HealthBar;
    // Start is called before the first frame update
    void Start()
    {
        playerCtrl = GetComponent<PlayerCtrl>();
        animator = GetComponent<Animator>();
        maxHP = playerCtrl.playerStatus.HP;
        HealthBar.updateHP(maxHP, maxHP);
    }

    //Recive damage from objects.
    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.name == "Attack Collider Enemy") {
            // When meet get a damage form attack object.
            playerCtrl.playerStatus.HP -= 5;
            
            HealthBar.updateHP(playerCtrl.playerStatus.HP, maxHP);
            animator.SetTrigger("Hurt");
        }
        else if (collision.gameObject.tag == "Fire") { 
            
            playerCtrl.playerStatus.HP -= 15;
            HealthBar.updateHP(playerCtrl.playerStatus.HP, maxHP);
            animator.SetTrigger("Hurt");
        }
        else if (collision.gameObject.tag == "Explosion") {

            // Explosion damage triggers Hurt through the PlayerCtrl's animator rather than the one
            // fetched in Start.
            playerCtrl.playerStatus.HP -= 50;
            HealthBar.updateHP(playerCtrl.playerStatus.HP, maxHP);
            playerCtrl.animator.SetTrigger("Hurt");
        }
        else if (collision.gameObject.tag == "Chest")
        {
            // Chest contact changes no HP here and only redraws the bar.
            HealthBar.updateHP(playerCtrl.playerStatus.HP, maxHP);
        }
    }
}

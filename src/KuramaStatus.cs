/*
 * Holds the boss HP, 200 by default; isDead is true at zero or below.
 */
using UnityEngine;
public class KuramaStatus : MonoBehaviour
{
    public int HP = 200; // Boss's HP
    public virtual bool isDead() {
        if (HP <= 0) {
            return true;
        }
        else {
            return false;
        }
    }
}

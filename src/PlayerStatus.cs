/*
 * Holds HP and mana, both starting at 100; HP at or below zero means dead.
 */
using UnityEngine;

public class PlayerStatus : MonoBehaviour
{
    public int HP = 100;
    public int Mana = 100;
    public virtual bool isDead()
    {
        return HP <= 0;
    }

}

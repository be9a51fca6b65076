/*
 * Gathers references to its sibling components (status, damage receiver, animator, actions and win
 * check) in Awake, so other scripts can reach them through one component.
 */
using UnityEngine;

public class PlayerCtrl : MonoBehaviour
{
    public DamageReceiver damageReceiver;
    public PlayerStatus playerStatus;
    public Animator animator;
    public PlayerAction playerAction;

    public WinCheck winCheck;

    void Awake()
    {
        playerStatus = GetComponent<PlayerStatus>();
        damageReceiver = GetComponent<DamageReceiver>();
      
        animator = GetComponent<Animator>();

        playerAction = GetComponent<PlayerAction>();
        winCheck = GetComponent<WinCheck>();
    }
}

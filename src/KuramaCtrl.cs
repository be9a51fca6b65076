/*
 * Collects the boss's components from the same object in Awake, so the action, damage and skill
 * scripts reach each other and the shared animator through this one reference.
 */
using UnityEngine;

public class KuramaCtrl : MonoBehaviour
{
    public ShootingSkill shootingSkill;
    public KuramaAction kuramaAction;
    public DamageReceiver_Kurama damageReceiver_Kurama;
    public KuramaStatus kuramaStatus;
    public Animator animator;
    
    
    void Awake() {
        shootingSkill = GetComponent<ShootingSkill>();
        kuramaAction = GetComponent<KuramaAction>();
        damageReceiver_Kurama = GetComponent<DamageReceiver_Kurama>();
        kuramaStatus = GetComponent<KuramaStatus>();
        animator = GetComponent<Animator>();
    }
}

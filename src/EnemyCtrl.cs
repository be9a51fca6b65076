/*
 * Looks up the EnemyStatus and DamageReceiver on the same object in Awake.
 */
using UnityEngine;

public class EnemyCtrl : MonoBehaviour
{
    public DamageReceiver damageReceiver;
    public EnemyStatus enemyStatus;
    

    private void Awake() {
        enemyStatus = GetComponent<EnemyStatus>();
        damageReceiver = GetComponent<DamageReceiver>();
    }
}

/*
 * Takes 10 HP from the boss whenever a collider named Attack Collider enters its trigger. It then
 * plays Hurt, spawns a blood effect, plays the attack sound and redraws the boss bar.
 */
using UnityEngine;

public class DamageReceiver_Kurama : MonoBehaviour
{
    public KuramaCtrl kuramaCtrl;
    public GameObject bloodImpactPrefab;  // Prefab for blood impact effect
    public float maxHP;
    public HP_Boss HealthBar;
    public Sound sound;

    void Awake() {
        kuramaCtrl = GetComponent<KuramaCtrl>();
        sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
        // Starting HP becomes the bar's maximum, so with 200 HP the first hit shows 190/200 =
        // 0.95.
        maxHP = kuramaCtrl.kuramaStatus.HP;
        HealthBar.updateHP_Boss(maxHP, maxHP);
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.name == "Attack Collider") {
            kuramaCtrl.kuramaStatus.HP -= 10;
            kuramaCtrl.animator.SetTrigger("Hurt");
            Instantiate(bloodImpactPrefab, transform.position, Quaternion.identity);

            sound.SetSFXVolume(1.0f);
            sound.PlaySFX(sound.ATKClip);

            HealthBar.updateHP_Boss(kuramaCtrl.kuramaStatus.HP, maxHP);
        }
    }
}

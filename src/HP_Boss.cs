/*
 * Sets the boss bar's fill to current over maximum HP and logs the values; 190 of 200 gives 0.95.
 */
using UnityEngine;
using UnityEngine.UI;
public class HP_Boss : MonoBehaviour
{
    public Image HP_Bar_Boss;

    public void updateHP_Boss(float currentHP, float maxHP) {
        Debug.Log("Call");
        Debug.Log("HP: " + currentHP + "MaxHP: "+maxHP);
        Debug.Log(currentHP / maxHP);
        HP_Bar_Boss.fillAmount = currentHP / maxHP; // Fill the bar.
    }
}

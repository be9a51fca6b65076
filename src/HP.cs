/*
 * Fills an image to currentHP/maxHP; for example, 75 of 100 gives 0.75.
 */
using UnityEngine;
using UnityEngine.UI;
public class HP : MonoBehaviour
{
    public Image HP_Bar;

    public void updateHP(float currentHP, float maxHP) {
        HP_Bar.fillAmount = currentHP / maxHP; // Fill the bar.
    }
}

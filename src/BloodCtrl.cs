/*
 * Removes its own object `duration` seconds after it starts (2 by default), by waiting in a
 * coroutine and then destroying it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BloodCtrl : MonoBehaviour
{
    public float duration = 2f;

    void Start()
    {
        
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut()
    {
        
        yield return new WaitForSeconds(duration);

        
        Destroy(gameObject);
    }
}

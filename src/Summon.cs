/*
 * Activates the assigned boss object when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class Summon : MonoBehaviour
{
    public GameObject KuramaBoss;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && KuramaBoss != null)
        {
            KuramaBoss.SetActive(true);

        }
    }
}

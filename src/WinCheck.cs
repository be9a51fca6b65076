/*
 * Sets a win flag when the object enters a trigger tagged GateLast; nothing in this class clears
 * it.
 */
using UnityEngine;

public class WinCheck : MonoBehaviour
{
    public bool win = false;

    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "GateLast") {
            win = true;
        }
    }

    public bool isWin() {
        return win;
    }
}

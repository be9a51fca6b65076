/*
 * Destroys its own object 0.2 seconds after a collider tagged Player enters its trigger, through a
 * delayed call by method name.
 */
using UnityEngine;

public class CheckCollider : MonoBehaviour
{
    public PlayerCtrl playerCtrl;
    void Awake()
    {
        playerCtrl = GetComponent<PlayerCtrl>();
    }
   void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Invoke("OnDestroy",0.2f);
        }
    }
    void OnDestroy()
    {
        Destroy(this.gameObject);
    }
}

/*
 * On touching a trigger tagged GateDungeon, plays the teleport sound at full volume and 1.5
 * seconds later moves this object to the position of the object tagged GateBoss.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public Transform targetTransform;
    public Sound sound;
    private void Awake() {
        sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
    }
    //Dịch chuyển bản đồ
   private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag =="GateDungeon")
        {
            sound.SetSFXVolume(1.0f);
            sound.PlaySFX(sound.teleClip);
            Invoke("Tele",1.5f);
        }
    }
     void Tele()
    {
        targetTransform = GameObject.FindGameObjectWithTag("GateBoss").transform;
        this.transform.position = targetTransform.position;
    }
}

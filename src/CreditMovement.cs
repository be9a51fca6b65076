using UnityEngine;

public class CreditMovement : MonoBehaviour
{
    public float speed;
    public GameObject destination;
    public Sound sound;

    // Start is called before the first frame update
    void Start() {
        sound = Sound.GetInstance();
    }

    // Update is called once per frame
    void Update() {
        Debug.Log("Run");
        // Scrolls upward only while below the destination's height, so movement stops once it
        // passes.
        if(destination.transform.position.y >= this.transform.position.y)
            this.transform.Translate(Vector2.up * speed * Time.deltaTime);
    }
}

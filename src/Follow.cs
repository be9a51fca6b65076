using UnityEngine;

public class Follow : MonoBehaviour
{
    public GameObject Samurai;
    public GameObject SuperSamurai; //Character.
    public Vector3 offset; 
    // Update is called once per frame
    void Update()
    {
        // Samurai takes priority, and if neither is active the object stays where it was.
        if (Samurai.activeInHierarchy ) //Check which charecter is in hierarchy
        {
            transform.position =  Samurai.transform.position + offset;
        }
        else if(SuperSamurai.activeInHierarchy )
        {
            transform.position = SuperSamurai.transform.position + offset;
        }
        //This object will follow the target with an offset.
    }
}

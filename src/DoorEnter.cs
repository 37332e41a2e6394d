/*
 * Moves whatever enters this trigger to the target transform, but ignores entries less than one
 * unit from this door's centre. After a teleport it takes no more entries until something leaves
 * the trigger.
 */
using UnityEngine;

public class DoorEnter : MonoBehaviour
{
    public Transform transforms;
    bool canEnter;
    // Start is called before the first frame update
    void Start()
    {
        canEnter = true;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (Vector3.Distance(collision.gameObject.transform.position, transform.position) < 1f){
            return;
        }
        if (canEnter)
        {
            collision.gameObject.transform.position = transforms.position;
            canEnter = false;
        }
        
    }
     
    private void OnTriggerExit2D(Collider2D collision)
    {
        canEnter = true;
    }
}

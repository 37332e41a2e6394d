using UnityEngine;

/// <summary>
/// Pickup that gives the player one bomb.
/// </summary>
public class PlusBomb : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Uses the tagged player, not the colliding object.
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAttack>().bomb+=1;
            Destroy(gameObject);
        }
    }
}

/*
 * Makes a stone that explodes on hitting objects tagged "amary" or "Big ax". It stops moving,
 * spawns the explosion prefab, plays a sound and turns its collider into a larger trigger. While
 * that trigger lasts, overlapping targets are destroyed or told to explode, and the player takes
 * damage.
 */
using UnityEngine;
 
public class Stone : MonoBehaviour {
    Rigidbody2D rb;
    CircleCollider2D coll;
    public GameObject explosion;
    // Start is called before the first frame update
    void Start()
    {
        coll = GetComponent<CircleCollider2D>();
        rb = GetComponent<Rigidbody2D>();
    }
    public void explose()
    {
        rb.bodyType = RigidbodyType2D.Static;
        Instantiate(explosion, transform.position, Quaternion.identity);
        AudioManager.Explosion();
        // As a trigger of radius 1.4, the collider becomes the blast area that OnTriggerStay2D
        // checks until the object is destroyed 0.2 seconds later.
        coll.isTrigger = true;
        coll.radius = 1.4f;
        Destroy(gameObject, 0.2f);

    }
    void OnCollisionEnter2D(Collision2D collision)
    {


        if (collision.gameObject.tag == "amary")
        {

            explose();
            collision.gameObject.SendMessage("explosion");

        }
        else if (collision.gameObject.tag == "Big ax")
        {
            explose();
            Destroy(collision.gameObject);
        }
    }
 
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "amary")
        {
            collision.gameObject.SendMessage("explosion");
            explose();
        }
        else if (collision.gameObject.tag == "Big ax")
        {
            Destroy(collision.gameObject);
            explose();
        }

        if (collision.gameObject.tag == "Player")
        {
            // This runs on each physics step the player overlaps the trigger, so the damage of 3
            // can be applied more than once.
            PlayerHealth.Damage(3);
 
        }
    }
 

 
    // Update is called once per frame
    void Update()
    {
        
    }
}

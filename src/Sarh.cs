/*
 * When the player enters, fades this sprite in each frame. One second later it broadcasts Kill to
 * every script on this object and its children.
 */
using UnityEngine;

public class Sarh : MonoBehaviour
{
    SpriteRenderer worning;
    bool kill;
    float alpha;
    // Start is called before the first frame update
    void Start()
    {
        worning = gameObject.GetComponent<SpriteRenderer>();
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            kill = true;
            Invoke("send", 1f);
        }
    }
    private void send()
    {
        gameObject.BroadcastMessage("Kill");
    }
    // Update is called once per frame
    void Update()
    {
        if (kill)
        {
            
            worning.color= new Color(255,255,255,alpha);
            // The lerp factor 0.01 × deltaTime is tiny, about 0.00017 at 60 fps, so alpha climbs
            // very slowly.
            alpha=Mathf.Lerp(alpha, 155, 0.01f * Time.deltaTime);
        }
    }
}

/*
 * Holds player hp in a static that GameManager sets. Each Damage call subtracts the harm, plays
 * the player's hurt effects and, once hp is 0 or below, triggers its death.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public static float hp;
    public static PlayerHealth current;
    private GameObject player;
    void Start()
    {
        current = this;
        player = GameObject.Find("Player");
        
    }
    public static void Damage( int harm)
    {
        hp -= harm;
        current.player.GetComponent<PlayerMovement>().Damage();
        if (hp <= 0)
        {
            current.player.GetComponent<PlayerMovement>().life();
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

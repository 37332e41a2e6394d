using UnityEngine;
using UnityEngine.Playables;
/// <summary>
/// Trigger that starts the door's timeline and audio the first time the player walks in.
/// </summary>
public class BossTimeLine : MonoBehaviour
{
    public GameObject door;
    public GameObject sssd;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The director and audio source are enabled here rather than played, so they only
            // start once their components switch on.
            door.GetComponent<PlayableDirector>().enabled = true;
            door.GetComponent<AudioSource>().enabled = true;
            sssd.SetActive(true);

        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

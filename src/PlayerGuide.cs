using UnityEngine;

/// <summary>
/// Shows guide text i while the player is inside the trigger, hides it on exit.
/// </summary>
public class PlayerGuide : MonoBehaviour
{
    public GameObject uIcan;
    public int i;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // i selects which guide entry UICanvas shows.
            uIcan.GetComponent<UICanvas>().Guide(i);
            
        }
        
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            uIcan.GetComponent<UICanvas>().GuideOut();

        }

    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

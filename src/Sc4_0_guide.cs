using UnityEngine;

/// <summary>
/// Wins the boss stage once every "boss_o" object is gone.
/// </summary>
public class Sc4_0_guide : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The check on win being active keeps Winner from being called every frame.
        if (GameObject.FindGameObjectsWithTag("boss_o").Length == 0 &&!GameObject.Find("Contral").GetComponent<UICanvas>().win.activeSelf)
        {
            GameManager.Winner();
        }
        print(GameObject.FindGameObjectsWithTag("boss_o").Length);
    }
}

using UnityEngine;

/// <summary>
/// Spawns boss1 in waves from a randomly picked side and shows the win object once the counter runs
/// out.
/// </summary>
public class BossLevel : MonoBehaviour
{
    public GameObject boss1;
    public GameObject win;
    public Transform left;
    public Transform right;
    float  f;
    int k=20;
    // Start is called before the first frame update
    void Start()
    {
        f = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        Transform exitPos;
        if (Random.Range(0, 2) >= 1)
        {
            exitPos = left;
        }
        else
        {
            exitPos = right;
        }
        f -= Time.deltaTime;
        // k counts spawns: 20..16 every 5s, 15..11 every 3s, then every 1s down to k = -1, so 21
        // spawns in all before win shows.
        if (f <= 0 &&k>15)
        {
            k--;
            f = 5f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);
        }
        else if (f<=0&&k>10)
        {
            k--;
            f = 3f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);
        }
        else if(f <=0&&k>5)
        {
            k--;
            f = 1f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);

        }
        else if(f<=0&&k>=0)
        {
            k--;
            f = 1f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);

        }
        else if(k< 0)
        {
            win.SetActive(true);
        }
    }
}

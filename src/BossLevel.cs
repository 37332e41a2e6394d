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
    float spawnTimer;
    int spawnCounter=20;
    // Start is called before the first frame update
    void Start()
    {
        spawnTimer = 5f;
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
        spawnTimer -= Time.deltaTime;
        // spawnCounter counts spawns: 20..16 every 5s, 15..11 every 3s, then every 1s down to -1, so
        // 21 spawns in all before win shows.
        if (spawnTimer <= 0 &&spawnCounter>15)
        {
            spawnCounter--;
            spawnTimer = 5f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);
        }
        else if (spawnTimer<=0&&spawnCounter>10)
        {
            spawnCounter--;
            spawnTimer = 3f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);
        }
        else if(spawnTimer <=0&&spawnCounter>5)
        {
            spawnCounter--;
            spawnTimer = 1f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);

        }
        else if(spawnTimer<=0&&spawnCounter>=0)
        {
            spawnCounter--;
            spawnTimer = 1f;
            Instantiate(boss1, exitPos.position, Quaternion.identity);

        }
        else if(spawnCounter< 0)
        {
            win.SetActive(true);
        }
    }
}

/*
 * Keeps one persistent manager whose private bonus fields sit between the values saved in
 * PlayerPrefs and the static live stats other scripts read. storeOutput loads the bonuses,
 * storeInput saves them along with the furthest build index reached, and startLoadScene turns them
 * into stats by adding base values. Money is a static that is written to PlayerPrefs on every
 * change. All static methods go through the instance kept in Awake, so that instance must exist
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{
    private static GameManager current;
    private GameObject Contral;
    private GameObject player;
    public static float playerMoveSpeed;
    public static float playerUpForce;
    public static float jumpNum;
    public static float playerAllHp;
    public static int money;
    private float speed;
    private float Upforce;
    private float Jnum;
    private float Thehp;
    void Start()
    {
        money = PlayerPrefs.GetInt("money");
        print(money);
    }

    public static void addMoney(int x)
    {
        // Adds to the static total and saves the result in one step, so 500 plus 50 stores 550.
        PlayerPrefs.SetInt("money", money += x);
    }

    public static void decreaseMoney(int x)
    {
        PlayerPrefs.SetInt("money", money -= x);
    }

    private void Awake()
    {
        // Any later copy destroys itself, which keeps the first instance and its bonus fields in
        // charge.
        if (current != null)
        {
            Destroy(gameObject);
            return;
        }
        current = this;
        DontDestroyOnLoad(gameObject);
        // Reads the saved bonuses before the first load, so the stats and the shop start from them.
        storeOutput();
        startLoadScene();
       
    }

    public static  void NewGame()
    {
        current.speed = 0;
        current.Upforce = 0;
        current.Jnum = 0;
        current.Thehp = 0;
        money = 0;
        PlayerPrefs.SetInt("money", 0);
        PlayerPrefs.SetInt("level",1);
        storeInput();
        SceneManager.LoadScene(1);
        

        
    }
    //加载开始 用于重置数值
    public static void startLoadScene()
    {
        // The scene at build index 14 grants one extra jump when none has been bought. The grant
        // goes into the bonus field, so a later save keeps it.
        if (SceneManager.GetActiveScene().buildIndex == 14 && current.Jnum == 0)
        {
            current.Jnum++;
            print("二段跳");
        }
        current.Contral = GameObject.Find("Contral");
        // Live stats are base plus bonus: 3 hp, speed 3, jump force 10 and no extra jumps. For
        // example, a speed bonus of 1.5 gives a speed of 4.5.
        PlayerHealth.hp = 3 + current.Thehp;
        playerAllHp = (3 + current.Thehp);
        jumpNum =( 0 + current.Jnum);
        playerMoveSpeed = (3 + current.speed);
        playerUpForce =( 10 + current.Upforce);
        current.player = GameObject.FindGameObjectWithTag("Player");
    }

    public static void storeInput()
    {
        PlayerPrefs.SetFloat("jump", current.Jnum);
        PlayerPrefs.SetFloat("UpForce", current.Upforce);
        PlayerPrefs.SetFloat("Thehp", current.Thehp);
        PlayerPrefs.SetFloat("speed", current.speed);
        // The saved level only grows: it takes the current build index when that index is at least
        // the stored one.
        if (SceneManager.GetActiveScene().buildIndex >= PlayerPrefs.GetInt("level"))
        {
            PlayerPrefs.SetInt("level", SceneManager.GetActiveScene().buildIndex);
            
        }
        print("游戏已保存");
    }
    public static void storeOutput()
    {

        current.Jnum = PlayerPrefs.GetFloat("jump");
        current.Upforce = PlayerPrefs.GetFloat("UpForce");
        current.Thehp = PlayerPrefs.GetFloat("Thehp");
        current.speed = PlayerPrefs.GetFloat("speed");
        
    }
    //失败
    public static void Losser()
    {
        current.Contral.GetComponent<UICanvas>().Loss();
    }
    public static void Winner()
    {
        current.Contral.GetComponent<UICanvas>().Win();
    }
    // Update is called once per frame
    void Update()
    {

    }
    public static void Upgrade(int i)
    {
        // Speed and jump force rise by 0.5, health by 0.4 and jumps by 1. Any other index changes
        // nothing but is still saved and reapplied.
        switch (i)
        {
            case 1:
                current.Upforce += 0.5f;
                break;
            case 2:
                current.Thehp += 0.4f;
                break;
            case 0:
                current.speed += 0.5f;
                break;
            case 3:
                current.Jnum += 1;
                break;
        }

        storeInput();
        startLoadScene();
        print("跳跃:" + PlayerPrefs.GetFloat("jump"));
        print("blood:" + PlayerPrefs.GetFloat("Thehp"));
        print("upforce:" + PlayerPrefs.GetFloat("UpForce"));
        print("speed:" + PlayerPrefs.GetFloat("speed"));
    }
}

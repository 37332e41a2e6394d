/*
 * Runs the level-select and upgrade screen. On start it locks every level button, and ContinueGame
 * unlocks the first ones up to the saved level. Each frame it copies the live stats from
 * GameManager into the sliders and recomputes upgrade prices from the bonuses saved in
 * PlayerPrefs, so a purchase made through UpLevel shows on the next frame. Buying and loading both
 * go through GameManager's static methods, which need its instance to exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChooseLevel : MonoBehaviour
{
    public Button[] level;
    public Sprite[] sprites=new Sprite[2];
    public Slider[] slidersUI = new Slider[4];
    public Text[] upgradeMoney = new Text[4];
    private int unluckLevel;
    public Text text_money;
    int[] upgradePrices=new int[4];
    /// <summary>
    /// The upgrade is applied before paying. upgradePrices still holds the price worked out in the
    /// last Update, which is the tier shown on the button.
    /// </summary>
    public  void UpLevel(int i)
    {
        GameManager.Upgrade(i);
        GameManager.decreaseMoney(upgradePrices[i]);
    }
    public Button[] buttons_Update = new Button[4];
    /// <summary>
    /// Price tiers step with the saved bonus. For example, a speed bonus of 1.5 falls in the &gt;=
    /// 1 tier and costs 200, and a health bonus of 1.2 (three 0.4 steps) costs 400.
    /// </summary>
    private void UpdateUpgradePrices()
    {
        if (PlayerPrefs.GetFloat("speed") >= 5)
        {
            upgradePrices[0] = 1000;
        }
        else if (PlayerPrefs.GetFloat("speed") >= 3)
        {
            upgradePrices[0] = 600;
        }
        else if (PlayerPrefs.GetFloat("speed") >= 2)
        {
            upgradePrices[0] = 400;
        }
        else if (PlayerPrefs.GetFloat("speed") >= 1)
        {
            upgradePrices[0] = 200;
        }
        else
        {
            upgradePrices[0] = 100;
        }
        if (PlayerPrefs.GetFloat("UpForce") >= 3)
        {
            upgradePrices[1] = 800;
        }
        else if (PlayerPrefs.GetFloat("UpForce") >= 2)
        {
            upgradePrices[1] = 400;
        }
        else if (PlayerPrefs.GetFloat("UpForce") >= 1)
        {
            upgradePrices[1] = 200;
        }
        else
        {
            upgradePrices[1] = 100;
        }
        if (PlayerPrefs.GetFloat("Thehp") >= 1.5)
        {
            upgradePrices[2] = 800;
        }
        else if (PlayerPrefs.GetFloat("Thehp") >= 1)
        {
            upgradePrices[2] = 400;
        }
        else if (PlayerPrefs.GetFloat("Thehp") >= 0.5)
        {
            upgradePrices[2] = 200;
        }
        else 
        {
            upgradePrices[2] = 100;
        }
        // Only the first three slots get a price label. A button is switched off when its price is
        // above the saved money, and this loop never switches one back on.
        for (int i = 0; i < 3; i++)
        {
            upgradeMoney[i].text ="强化（" + upgradePrices[i].ToString() + ")";
            if(upgradePrices[i]> PlayerPrefs.GetInt("money"))
            {
                buttons_Update[i].interactable = false;   
            }
        }
        upgradeMoney[3].text = "通关解锁";
    }
    public void NewGamestart()
    {
        
        GameManager.NewGame();
    }
    public void ContinueGame()
    {
        int num = PlayerPrefs.GetInt("level");

        if (PlayerPrefs.GetInt("level") == 0)
        {
            GameObject.Find("Button_con").GetComponent<Button>().interactable = false;
        }
        unluckLevel = 0;
        // Unlocks buttons 0 through level - 1, so a saved level of 3 opens the first three.
        while (unluckLevel < num)
        {
            level[unluckLevel].interactable = true;
            level[unluckLevel].gameObject.GetComponent<Image>().sprite = sprites[1];
            unluckLevel++;
        }
    }
    public void ButtonLevel(int i)
    {
        GameManager.storeOutput();
        SceneManager.LoadScene(i);
    }
    void Start()
    {
        UpdateUpgradePrices();
        for (int i = 0; i < level.Length; i++)
        {
            level[i].interactable = false;
            level[i].gameObject.GetComponent<Image>().sprite = sprites[0];
        }
    }
    // Update is called once per frame
    void Update()
    { 
        // Each slider shows the live stat divided by its cap. For example, base speed 3 plus a
        // bonus of 2 gives 5 / 10 = 0.5. The same caps disable the buttons below.
        slidersUI[0].value = GameManager.playerMoveSpeed/10;
        slidersUI[1].value = GameManager.playerUpForce / 15;
        slidersUI[2].value = GameManager.playerAllHp / 5;
        slidersUI[3].value = GameManager.jumpNum / 2;
        text_money.text = PlayerPrefs.GetInt("money").ToString()+"卡";
        UpdateUpgradePrices();
        if(GameManager.playerMoveSpeed >= 10)
        {
            upgradeMoney[0].text = "已满级";
            buttons_Update[0].interactable = false ;
        }
        if(GameManager.playerUpForce>= 15)
        {
            upgradeMoney[1].text = "已满级";
            buttons_Update[1].interactable = false;
        }
        if (GameManager.playerAllHp >= 5)
        {
            upgradeMoney[2].text = "已满级";
            buttons_Update[2].interactable = false;
        }

    }
}

/*
 * Persists across scene loads and raises one live stat by 1 per call, writing the new value to the
 * matching label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Numtest : MonoBehaviour
{
    public Text[] texts=new Text[4];

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Labels show the live stats, which already include the base values.
    /// </summary>
    public void PlusNum(int i)
    {
        // Only the static live stats change, not GameManager's saved bonus fields. The next
        // startLoadScene or Upgrade sets them back to base plus bonus.
        switch (i)
        {
            case 0:
                GameManager.playerMoveSpeed += 1;
                texts[0].text = "速度：" + GameManager.playerMoveSpeed.ToString();
                break;
            case 1:
                GameManager.playerUpForce += 1;
                texts[1].text = "跳跃力度：" + GameManager.playerUpForce.ToString();
                break;
            case 2:
                GameManager.jumpNum += 1;
                texts[2].text = "跳跃次数：" + GameManager.jumpNum.ToString();
                break;
            case 3:
                GameManager.playerAllHp += 1;
                texts[3].text = "血量：" + GameManager.playerAllHp.ToString();
                break;
        }
    }
    void Update()
    {

    }
}

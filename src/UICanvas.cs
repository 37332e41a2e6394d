using UnityEngine;

/// <summary>
/// Level canvas on the "Contral" object: win and loss panels and the guide texts.
/// </summary>
public class UICanvas : MonoBehaviour
{
    public GameObject win;
    public GameObject loss;
    public GameObject[] guides;
    // Money the level gives when it is won.
    public int reward;
    void Awake()
    {
        // Refreshes Contral, the player and the stats for the scene just loaded.
        GameManager.startLoadScene();
    }
    public void Loss()
    {
        loss.SetActive(true);
    }
    public void Win()
    {
        win.SetActive(true);
        GameManager.addMoney(reward);
        // Saves the bonuses and raises the saved level to this scene.
        GameManager.storeInput();
    }
    public void Guide(int i)
    {
        guides[i].SetActive(true);
    }
    public void GuideOut()
    {
        foreach (GameObject guide in guides)
        {
            guide.SetActive(false);
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu buttons.
/// </summary>
public class MenuContral : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void Begin()
    {
        // Build index 1 is the first level/menu scene after the title.
        SceneManager.LoadScene(1);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

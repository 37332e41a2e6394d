using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the game on a fresh engine with the example host's scenes: the title first, so the
/// persistent GameManager is up, then the scene asked for.
/// </summary>
static class Play
{
    public static void Open(int index)
    {
        Host.Reset();
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.buildIndex);
        SceneManager.LoadScene(0);
        Scenes.Run(2);
        if (index > 0)
        {
            SceneManager.LoadScene(index);
            Scenes.Run(2);
        }
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static AudioManager Audio => Get<AudioManager>("AudioManager");
}

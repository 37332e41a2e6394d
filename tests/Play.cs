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

    // The named object is still there frames - 1 frames on, and gone one frame later.
    public static void Lasts(string name, int frames)
    {
        Scenes.Run(frames - 1);
        Xunit.Assert.True(Shown(name));
        Scenes.Run(1);
        Xunit.Assert.False(Shown(name));
    }

    public static AudioManager Audio => Get<AudioManager>("AudioManager");
}

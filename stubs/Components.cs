// Stands in for the Unity engine, which can't run here: the components the scripts use, holding
// their values with no renderer, sound device or timeline behind them.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();

        /// <summary>
        /// string.GetHashCode can change from one process to the next, so ids hold only within a
        /// run, unlike Unity, where StringToHash gives the same id every time.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetBool(int id, bool value) => parameters[id] = value;
        public void SetFloat(int id, float value) => parameters[id] = value;
        public void SetTrigger(int id) => parameters[id] = true;
        public bool GetBool(int id) => parameters.TryGetValue(id, out object v) && (bool)v;
        public float GetFloat(int id) => parameters.TryGetValue(id, out object v) ? (float)v : 0f;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called here, with no clip needed, unlike Unity, where
        /// it turns false when the clip ends or when there is no clip.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor = 1;
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static int active;
        static int pending = -1;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        internal static void Finish()
        {
            if (pending < 0)
            {
                return;
            }
            Host.objects.FindAll(g => !g.kept).ForEach(Host.Remove);
            active = pending;
            pending = -1;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = 0;
            pending = -1;
            sceneLoaded = null;
        }
    }
}

// Stands in for the Unity engine, which can't run here: the host loop is the stand-in's own call,
// not Unity's. The host builds the scenes, hands in input and contacts, and runs the frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> awaking = new List<Component>();
        internal static readonly List<(double due, MonoBehaviour target, string method)> timers = new List<(double, MonoBehaviour, string)>();
        internal static readonly List<(double due, GameObject target)> doomed = new List<(double, GameObject)>();
        internal static double clock;

        // A prefab: kept out of the scene until Instantiate makes a live copy.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => g.activeInHierarchy).ToList();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            List<Component> waking = awaking.ToList();
            awaking.Clear();
            foreach (MonoBehaviour behaviour in waking.OfType<MonoBehaviour>())
            {
                behaviour.Call("Awake", null);
            }
            List<MonoBehaviour> running = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start", null);
            }
            foreach (MonoBehaviour behaviour in running.Where(b => b && b.enabled && b.gameObject.activeInHierarchy))
            {
                behaviour.Call("Update", null);
            }
            foreach (var timer in timers.Where(t => t.due <= clock + 1e-6).ToList())
            {
                timers.Remove(timer);
                if (timer.target)
                {
                    timer.target.Call(timer.method, null);
                }
            }
            foreach (var doom in doomed.Where(d => d.due <= clock + 1e-6).ToList())
            {
                doomed.Remove(doom);
                Remove(doom.target);
            }
            SceneManager.Finish();
        }

        internal static void Remove(GameObject target)
        {
            target.destroyed = true;
            target.components.ForEach(c => c.destroyed = true);
            objects.Remove(target);
            target.transform.SetParent(null);
            target.transform.children.ToList().ForEach(child => Remove(child.gameObject));
        }

        // Ends the run's engine state, kept objects too, so a new run starts from nothing.
        public static void Reset()
        {
            objects.ToList().ForEach(Remove);
            awaking.Clear();
            timers.Clear();
            doomed.Clear();
            clock = 0;
            PlayerPrefs.DeleteAll();
            SceneManager.Reset();
        }
    }
}

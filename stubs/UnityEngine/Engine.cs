// Stand-in for the Unity engine's player loop and scene manager: the frame that the Player runs,
// Invoke timers, end-of-frame destruction, trigger contacts and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool loading;
        internal static AsyncOperation pendingLoad;

        /// <summary>The scenes in the build, by name: each builds its objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        internal static IEnumerable<GameObject> Tree(GameObject root, bool activeOnly)
        {
            yield return root;
            foreach (var child in root.transform.children.ToList())
            {
                if (!activeOnly || child.gameObject.activeSelf)
                {
                    foreach (var o in Tree(child.gameObject, activeOnly)) yield return o;
                }
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> gameObjects)
        {
            return gameObjects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Activate(GameObject root, bool active)
        {
            if (loading) return;
            foreach (var b in Behaviours(Tree(root, true)))
            {
                if (!b.awoken)
                {
                    if (active && b.gameObject.activeInHierarchy) b.Wake();
                }
                else if (b.enabled && b.gameObject.activeInHierarchy == active)
                {
                    b.Send(active ? "OnEnable" : "OnDisable");
                }
            }
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
        public static void LoadScene(string name)
        {
            Debug.Log("Loading scene " + name);
            foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                DestroyNow(root);
            }
            var before = objects.Count;
            loading = true;
            try
            {
                Scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (var b in Behaviours(objects.Skip(before).ToList()))
            {
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) b.Wake();
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var gameObject = obj as GameObject;
            var targets = gameObject != null ? Tree(gameObject, false).Reverse().ToList() : new List<GameObject>();
            foreach (var b in gameObject != null ? Behaviours(targets) : new[] { obj as MonoBehaviour })
            {
                if (b == null || !b.awoken) continue;
                if (b.Live) b.Send("OnDisable");
                b.Send("OnDestroy");
                b.destroyed = true;
                invokes.RemoveAll(i => i.target == b);
            }
            foreach (var o in targets)
            {
                o.components.ForEach(c => c.destroyed = true);
                o.destroyed = true;
                o.transform.parent = null;
                objects.Remove(o);
            }
            obj.destroyed = true;
        }

        /// <summary>One frame: Start, Update, FixedUpdate with trigger contacts, Invoke timers, destruction, scene loading.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours(objects))
            {
                if (b.Live && !b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (var b in Behaviours(objects)) if (b.Live && b.started) b.Send("Update");
            foreach (var b in Behaviours(objects)) if (b.Live && b.started) b.Send("FixedUpdate");
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            foreach (var a in colliders)
            {
                foreach (var b in colliders)
                {
                    if (a != b && a.bounds.Intersects(b.bounds))
                    {
                        foreach (var behaviour in Behaviours(new[] { a.gameObject })) if (behaviour.Live) behaviour.Send("OnTriggerStay", b);
                    }
                }
            }
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.target.Send(due.method);
            }
            pendingDestroy.ToList().ForEach(DestroyNow);
            pendingDestroy.Clear();
            Input.Clear();
            var load = pendingLoad;
            if (load != null && load.ready)
            {
                pendingLoad = null;
                LoadScene(load.sceneName);
                load.progress = 1f;
            }
            else if (load != null)
            {
                load.progress = Math.Min(0.9f, load.progress + 0.3f);
                load.ready = load.progress >= 0.9f;
            }
        }

        /// <summary>Destroys every object, kept ones too, and clears the frame's state.</summary>
        public static void Reset()
        {
            objects.Where(o => o.transform.parent == null).ToList().ForEach(DestroyNow);
            pendingDestroy.Clear();
            invokes.Clear();
            pendingLoad = null;
            Input.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingLoad = new AsyncOperation { sceneName = sceneName, progress = 0.9f, ready = true };
        }

        /// <summary>The progress rises over a few frames before the scene loads.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Engine.pendingLoad = new AsyncOperation { sceneName = sceneName };
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string sceneName;
        internal bool ready;
        public float progress;
    }
}

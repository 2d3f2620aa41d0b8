// Stand-in for Unity's player loop: the host's own calls (frames, keys, scenes, what the scripts
// opened) that Unity would make around the scripts, for tests and the example.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public float resumeAt; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject go, float time)> destroys = new List<(GameObject, float)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pendingScene;
        static int frame;

        public static string scene;
        public static readonly List<string> urls = new List<string>();
        public static bool quit;
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void Scene(string name, Action build) { builders[name] = build; }

        internal static void RequestLoad(string name) { pendingScene = name; }

        // Loads a scene at once, as the player does at launch.
        public static void Load(string name)
        {
            RequestLoad(name);
            EndFrame();
        }

        // A prefab is kept only to be copied: it is not found, updated or started.
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        // The key is down, and released, during the next frame.
        public static void Press(KeyCode key) { keys.Add(key); }

        /// <summary>
        /// A frame here sends only Start, Update and coroutine steps, while Unity also sends
        /// FixedUpdate, LateUpdate, OnEnable and its other messages.
        /// </summary>
        public static void Step(float deltaTime = 0.02f)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Component> live = objects.Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.components).ToList();
            foreach (Behaviour b in live.OfType<Behaviour>().ToList())
            {
                if (b.started || !b.enabled || b.destroyed || !b.gameObject.activeInHierarchy)
                    continue;
                b.started = true;
                GameObject.Call(b, "Start", null, out _);
            }
            foreach (Component c in live)
                if (!c.destroyed && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled))
                    GameObject.Call(c, "Update", null, out _);
            foreach (Routine r in routines.ToList())
                if (r.frame < frame && Time.time >= r.resumeAt)
                    Resume(r);
            keys.Clear();
            EndFrame();
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds; t += deltaTime)
                Step(deltaTime);
        }

        internal static void Resume(Routine r)
        {
            if (r.owner.destroyed || !r.routine.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.resumeAt = Time.time + ((r.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        // A scene load destroys all but DontDestroyOnLoad objects, then builds the new scene.
        static void EndFrame()
        {
            if (pendingScene != null)
            {
                scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.persistent).ToList())
                    Remove(go);
                if (builders.TryGetValue(scene, out Action build))
                    build();
            }
            foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(due);
                if (!due.go.destroyed)
                    foreach (Transform t in due.go.transform.Tree().ToList())
                        Remove(t.gameObject);
            }
        }

        static void Remove(GameObject go)
        {
            // The removed components get no OnDisable or OnDestroy here, unlike in Unity.
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            go.transform.SetParent(null);
            objects.Remove(go);
        }

        public static void Reset()
        {
            objects.ToList().ForEach(Remove);
            destroys.Clear();
            routines.Clear();
            keys.Clear();
            builders.Clear();
            PlayerPrefs.values.Clear();
            urls.Clear();
            scores.Clear();
            Social.localUser.authenticated = false;
            scene = pendingScene = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
        }
    }
}

// Stand-in for Unity's engine (UnityEngine): objects, components and messages, plain, in Unity's
// names. Host.cs runs the frames; no rendering, physics or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        /// <summary>
        /// Only GameObject sets this, so a component's name stays null here, while Unity's
        /// Component.name gives its GameObject's name.
        /// </summary>
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Copies a GameObject with its children and its components' public field values; references
        // inside the copied tree point at the copies. The copies are in the scene and awake.
        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            // The cast lets only a GameObject be copied, so a component passed in throws here,
            // whereas Unity copies that component's GameObject and returns the copied component.
            GameObject copy = CopyTree((GameObject)original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
            foreach (Component c in map.Values.OfType<Component>().ToList())
                c.gameObject.Wake(c);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
                map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()), false);
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy[i] = (Object)Remap(copy[i], map);
                return copy;
            }
            return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
        }

        // Destroys at the end of the frame, or t seconds later; null is ignored.
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is queued, so destroying a component does nothing here, while
            // Unity removes that component.
            if (obj is GameObject go)
                Host.destroys.Add((go, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.persistent = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, persistent, prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            Add(new Transform(), false);
            Host.objects.Add(this);
            foreach (Type type in components)
                AddComponent(type);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike in Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return Add((Component)Activator.CreateInstance(type), true); }

        internal Component Add(Component c, bool wake)
        {
            c.owner = this;
            components.Add(c);
            if (wake)
                Wake(c);
            return c;
        }

        /// <summary>
        /// Awake runs here whenever the object is in a scene, even while it is inactive, while
        /// Unity holds Awake back until the GameObject is first active.
        /// </summary>
        internal void Wake(Component c)
        {
            if (inScene)
                Call(c, "Awake", null, out _);
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.inScene && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.tag == tag && o.inScene && o.activeInHierarchy).ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                Call(c, methodName, value, out bool found);
                received |= found;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        public void BroadcastMessage(string methodName, object value = null)
        {
            foreach (GameObject go in transform.Tree().Select(t => t.gameObject))
                go.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        // Calls a message method of any access, as Unity does; the exception of a script is thrown on.
        internal static void Call(Component c, string methodName, object value, out bool found)
        {
            MethodInfo method = null;
            for (Type t = c.GetType(); method == null && t != null; t = t.BaseType)
                method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            found = method != null;
            if (method == null)
                return;
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null
                : new[] { value is IConvertible ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
            try
            {
                method.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Console.WriteLine(message); }

        // Runs to the first yield at once; Host.Step resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Host.Routine { owner = this, routine = routine };
            Host.routines.Add(running);
            Host.Resume(running);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // Keeps the world position, as setting parent in Unity does.
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 world = position; SetParent(value); position = world; }
        }

        internal void SetParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        internal Transform root { get { return parent == null ? this : parent.root; } }
        internal IEnumerable<Transform> Tree() { return new[] { this }.Concat(children.SelectMany(c => c.Tree())); }

        // Position adds up the parents' positions; rotation adds up their angles (enough for turns
        // about one axis).
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
            // % 360 keeps the sign, so -90 stays -90 here, whereas Unity's eulerAngles reads back
            // 270.
            set { Vector3 local = parent == null ? value : value - parent.eulerAngles; localEulerAngles = new Vector3(local.x % 360, local.y % 360, local.z % 360); }
        }

        public Vector3 forward { get { return Rotated(new Vector3(0, 0, 1)); } }

        Vector3 Rotated(Vector3 v)
        {
            float x = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad;
            var pitched = new Vector3(v.x, v.y * (float)Math.Cos(x) - v.z * (float)Math.Sin(x), v.y * (float)Math.Sin(x) + v.z * (float)Math.Cos(x));
            return new Vector3(pitched.x * (float)Math.Cos(y) + pitched.z * (float)Math.Sin(y), pitched.y, pitched.z * (float)Math.Cos(y) - pitched.x * (float)Math.Sin(y));
        }

        /// <summary>
        /// This matches direct children by exact name only, while Unity's Transform.Find also takes
        /// a path such as "FirePos/GunEffect".
        /// </summary>
        public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-(float)Math.Atan2(d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }

        // Moves in the object's own axes, as Unity's default Space.Self does.
        public void Translate(Vector3 translation) { position = position + Rotated(translation); }
    }
}

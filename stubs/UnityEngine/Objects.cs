// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform, with the engine's lifecycle messages (Awake, OnEnable,
// OnDisable, OnDestroy), end-of-frame Destroy and Instantiate of a whole object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (Alive(a) && Alive(b)) return ReferenceEquals(a, b);
            return !Alive(a) && !Alive(b) && (ReferenceEquals(a, null) || ReferenceEquals(b, null) || ReferenceEquals(a, b));
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return id; }

        /// <summary>Marks the object to go at the end of this frame.</summary>
        public static void Destroy(Object o)
        {
            // Any live object, a Transform included, is queued here, unlike Unity, which refuses
            // to destroy a Transform component and logs an error instead.
            if (Alive(o) && !Host.toDestroy.Contains(o)) Host.toDestroy.Add(o);
        }

        /// <summary>Copies the object with its children and components, puts it there and wakes it.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(null, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject g in copy.Subtree())
            {
                g.inScene = true;
                Host.objects.Add(g);
            }
            foreach (GameObject g in copy.Subtree()) if (g.activeInHierarchy) g.Wake();
            return copies[original];
        }

        internal Object Shallow()
        {
            Object o = (Object)MemberwiseClone();
            o.id = ++lastId;
            return o;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Host.objects.Add(this);
            foreach (Type t in types) if (t != typeof(RectTransform)) AddComponent(t);
        }

        GameObject(GameObject source)
        {
            name = source.name;
            tag = source.tag;
            active = source.active;
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value) ChangeActivation(() => active = value);
        }

        /// <summary>Runs a change and sends Awake, OnEnable or OnDisable to whatever it woke or put to sleep.</summary>
        internal void ChangeActivation(Action change)
        {
            List<GameObject> tree = Subtree();
            bool[] was = tree.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == was[i]) continue;
                if (was[i]) tree[i].Sleep();
                else tree[i].Wake();
            }
        }

        internal List<GameObject> Subtree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (Transform child in transform.children.ToArray()) tree.AddRange(child.gameObject.Subtree());
            return tree;
        }

        internal void Wake() { foreach (Component c in components.ToArray()) c.Wake(); }
        internal void Sleep() { foreach (Component c in components.ToArray()) c.Sleep(); }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (activeInHierarchy) c.Wake();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => !c.destroyed && c is T); }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        public static GameObject Find(string name)
        {
            // The name is compared whole, so a name containing '/' must match exactly, unlike
            // Unity, which reads such a name as a path down the hierarchy.
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array in this stub, unlike Unity, which
            // throws when the tag is not defined in its tag list.
            return Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        /// <summary>Calls the method of that name on every component; a missing receiver is no error.</summary>
        public void SendMessage(string method, object value = null)
        {
            // A message that no component handles is dropped without a word here, unlike Unity,
            // whose default option for SendMessage logs an error when there is no receiver.
            foreach (Component c in components.ToArray()) c.Send(method, value);
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(this);
            copies[this] = copy;
            foreach (Component c in components)
            {
                // The copy's fields come from a memberwise copy, so a field that points at another
                // object in the cloned tree still points at the original, unlike Unity, which
                // redirects such references to the matching copies.
                Component k = (Component)c.Shallow();
                k.awoken = k.started = k.enabledSent = false;
                copy.Attach(k);
                copies[c] = k;
                Transform t = k as Transform;
                if (t == null) continue;
                copy.transform = t;
                t.children = new List<Transform>();
                t.parentTransform = parent;
                if (parent != null) parent.children.Add(t);
            }
            foreach (Transform child in transform.children) child.gameObject.CloneTree(copy.transform, copies);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, enabledSent;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        internal virtual bool isEnabled { get { return true; } }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (isEnabled && !enabledSent && gameObject.activeInHierarchy && !destroyed)
            {
                enabledSent = true;
                Send("OnEnable");
            }
        }

        internal void Sleep()
        {
            if (!enabledSent) return;
            enabledSent = false;
            Send("OnDisable");
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Calls a message method, public or private, of this component's class or its bases.</summary>
        internal void Send(string method, object value = null)
        {
            string key = GetType().FullName + "." + method;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            object result;
            try { result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e)
            {
                // As in the engine, a script's exception is logged and the frame goes on.
                Debug.Log(e.InnerException);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null && this is MonoBehaviour) ((MonoBehaviour)this).StartCoroutine(routine);
        }
    }

    public class Behaviour : Component
    {
        bool isOn = true;
        internal override bool isEnabled { get { return isOn; } }

        public bool enabled
        {
            get { return isOn; }
            set
            {
                if (isOn == value) return;
                isOn = value;
                if (!awoken || !gameObject.activeInHierarchy) return;
                if (value) Wake();
                else Sleep();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string method, float time) { Host.timers.Add(new Host.Timer(this, method, time, -1)); }
        public void InvokeRepeating(string method, float time, float repeatRate) { Host.timers.Add(new Host.Timer(this, method, time, repeatRate)); }

        /// <summary>Stops every Invoke and InvokeRepeating of this behaviour, also the one that is running.</summary>
        public void CancelInvoke()
        {
            foreach (Host.Timer t in Host.timers.Where(t => t.owner == this && t.method != null)) t.cancelled = true;
        }

        /// <summary>Runs the routine up to its first yield now, then on game time.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Host.Timer t = new Host.Timer(this, null, 0, -1) { routine = routine };
            t.Step();
            if (!t.cancelled) Host.timers.Add(t);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        /// <summary>Moves this under another parent, keeping its place, turn and size in the world unless told not to.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 p = position, scale = lossyScale;
            Quaternion r = rotation;
            gameObject.ChangeActivation(() =>
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = newParent;
                if (newParent != null) newParent.children.Add(this);
            });
            if (!worldPositionStays) return;
            position = p;
            rotation = r;
            Vector3 s = newParent == null ? Vector3.one : newParent.lossyScale;
            localScale = new Vector3(scale.x / s.x, scale.y / s.y, scale.z / s.z);
        }

        Vector3 ToWorld(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent == null ? local : parent.ToWorld(local);
        }

        Vector3 ToLocal(Vector3 w)
        {
            Vector3 p = Quaternion.Inverse(localRotation) * ((parent == null ? w : parent.ToLocal(w)) - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        public Vector3 InverseTransformPoint(Vector3 position) { return ToLocal(position); }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.ToWorld(localPosition); }
            set { localPosition = parent == null ? value : parent.ToLocal(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        internal Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, anchoredPosition, sizeDelta;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): one plain scene, no physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        // Unity's null: a destroyed object equals null and converts to false.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t <= 0f) Host.DestroyNow(obj);
            else Host.Schedule(t, null, null, 0f, () => Host.DestroyNow(obj));
        }

        /// <summary>
        /// An empty body: the target is left as it is, unlike Unity, which keeps the object alive
        /// when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects clone here: a component passed in fails the cast with
            // InvalidCastException, while Unity copies the component's whole GameObject and
            // returns the copied component.
            return (T)(Object)Host.Clone((GameObject)(Object)original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Host.Clone((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        // Components on active GameObjects, enabled or not.
        static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => c && type.IsInstanceOfType(c));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, asset;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Deactivating calls nothing here, unlike Unity, which calls OnDisable on the object's
            // enabled behaviours.
            if (!was && activeInHierarchy) Host.Wake(this);
        }

        public bool CompareTag(string value) { return tag == value; }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (activeInHierarchy) Host.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }

        // How the host delivers OnTriggerEnter, OnTriggerExit and OnCollisionEnter.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToList()) Host.Call(c, methodName, value);
        }

        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string value) { return gameObject.CompareTag(value); }

        internal virtual Component CloneTo(GameObject target)
        {
            Component c = (Component)MemberwiseClone();
            target.Attach(c);
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return on; }
            // Turning a behaviour off calls nothing in this stub, unlike Unity, which calls
            // OnDisable.
            set
            {
                bool was = on;
                on = value;
                if (!was && value && awoken && gameObject.activeInHierarchy) Host.Call(this, "OnEnable");
            }
        }

        public bool isActiveAndEnabled { get { return on && gameObject.activeInHierarchy; } }

        // Engine components do their per-frame work here; scripts get Update.
        internal virtual void Tick() { }

        internal override Component CloneTo(GameObject target)
        {
            Behaviour b = (Behaviour)base.CloneTo(target);
            b.awoken = b.started = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Host.Schedule(time, this, methodName, 0f, null); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(time, this, methodName, repeatRate, null); }
        public void CancelInvoke() { Host.Cancel(this); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
    }

    // The hierarchy is translation only: position is the parent's position plus localPosition.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Returns the world angles and ignores the parent, unlike Unity, where local angles are
        /// relative to the parent's rotation.
        /// </summary>
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        /// <summary>
        /// Matches direct children by exact name only, unlike Unity, which also takes a
        /// slash-separated path to a deeper child.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
        public Transform GetChild(int index) { return children[index]; }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
    }
}

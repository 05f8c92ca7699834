// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Written from the game's own calls; objects live in the loaded scene until destroyed.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Gone => destroyed;

        internal Object Duplicate() => (Object)MemberwiseClone();

        static bool Dead(Object o) => o is null || o.Gone;

        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !Dead(o);

        public override bool Equals(object o) => o is Object other ? this == other : o == null && Gone;

        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy(original as GameObject ?? ((Component)(Object)original).gameObject, out var map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            if (obj) Engine.doomed.Add(obj);
        }

        /// <summary>
        /// Sets kept on whatever object holds the component, parented or not; Unity keeps only root
        /// objects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        /// <summary>
        /// Children are searched whether active or not; Unity's overload without includeInactive
        /// skips inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : class =>
            components.Where(c => !c.destroyed).OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

        /// <summary>
        /// A tag that is not defined matches nothing and gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Gone => destroyed || gameObject.destroyed;

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : class => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { owner = this, body = routine };
            Engine.Step(r);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time) =>
            Engine.routines.Add(new Routine { owner = this, method = methodName, at = Time.time + time, frame = Engine.frame });

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A coroutine or an Invoke waiting for its time.</summary>
    sealed class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string method;
        internal float at;
        internal int frame;
    }
}

// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour), written from what the game's scripts and the player call.
// No renderer: objects keep their state, and Engine runs their life cycle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name;

        /// <summary>Copies the hierarchy and its components' fields; the copy is named X(Clone).</summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            GameObject copy = original.Copy(original.name + "(Clone)", parent);
            if (parent is null) copy.transform.position = original.transform.position;
            if (copy.activeInHierarchy) Engine.Wake(copy);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.toDestroy.Add(obj);

        public static void DestroyImmediate(GameObject obj) => Engine.Kill(obj);

        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

        /// <summary>The active objects of that type, or with a component of that type, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Cast<Object>().Prepend(o)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; private set; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
            if (Engine.loading) Engine.built.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (component is MonoBehaviour behaviour && !Engine.loading && activeInHierarchy) Engine.Wake(behaviour);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>This object's and its active descendants' components.</summary>
        public T[] GetComponentsInChildren<T>() => Descendants(true).SelectMany(o => o.components.OfType<T>()).ToArray();

        internal IEnumerable<GameObject> Descendants(bool activeOnly)
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                if (!activeOnly || child.gameObject.activeSelf)
                    foreach (GameObject o in child.gameObject.Descendants(activeOnly)) yield return o;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && !Engine.loading) Engine.Wake(this);
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal GameObject Copy(string copyName, Transform parent)
        {
            var copy = new GameObject(copyName) { activeSelf = activeSelf };
            copy.components.Clear();
            foreach (Component component in components) copy.Attach(component.Copy());
            copy.transform = (Transform)copy.components[0];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = null;
            if (parent != null) copy.transform.Adopt(parent);
            foreach (Transform child in transform.children) child.gameObject.Copy(child.name, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>
    /// A child's world position is its parent's position plus its local offset scaled by the
    /// parent's world scale; rotation does not move children.
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion rotation { get; set; } = Quaternion.identity;

        internal Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(localScale, parent.lossyScale);

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale);
            set
            {
                if (parent is null) { localPosition = value; return; }
                Vector3 d = value - parent.position, s = parent.lossyScale;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Adopt(value);
                position = p;
            }
        }

        internal void Adopt(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>A direct child of that name, active or not.</summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Engine calls Awake, OnEnable, Start, Update, LateUpdate and OnGUI where a script has them.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }
}

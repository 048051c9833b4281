// Stand-in for Unity's object model (UnityEngine): GameObjects, their components and transforms, with no engine behind them.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object counts as null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject clone = Clone(original, parent, original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.SetActive(original.activeSelf);
            return clone;
        }

        // Built inactive; its activation then wakes the whole copy.
        static GameObject Clone(GameObject original, Transform parent, string name)
        {
            var clone = new GameObject(name) { tag = original.tag };
            clone.activeSelf = false;
            clone.transform.parent = parent;
            // Only local position and scale are copied, so each cloned child's rotation stays
            // identity, while Unity copies every transform as it is.
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Skip(1))
            {
                // A shallow copy: fields that point at objects inside the original still point
                // there, where Unity remaps them to the matching objects in the clone.
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
            }
            foreach (Transform child in original.transform.children.ToArray())
            {
                Clone(child.gameObject, clone.transform, child.name).activeSelf = child.gameObject.activeSelf;
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                Engine.Activate(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            Change(() => activeSelf = value);
        }

        // Runs a change, then sends OnEnable or OnDisable to every object whose activeInHierarchy it flipped.
        internal void Change(System.Action change)
        {
            var tree = transform.Tree().ToArray();
            var before = tree.Select(o => o.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < tree.Length; i++)
            {
                if (before[i] != tree[i].activeInHierarchy)
                {
                    foreach (Component component in tree[i].components.ToArray())
                    {
                        if (before[i])
                        {
                            Engine.Deactivate(component);
                        }
                        else
                        {
                            Engine.Activate(component);
                        }
                    }
                }
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, true);
        }

        void SendMessage(string methodName, object value, bool hasValue)
        {
            if (!Engine.Broadcast(this, methodName, hasValue ? new[] { value } : new object[0]))
            {
                // Written with Debug.Log; Unity's default RequireReceiver reports a missing
                // receiver as an error.
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (awoken && gameObject.activeInHierarchy)
                    {
                        Engine.Send(this, value ? "OnEnable" : "OnDisable", new object[0]);
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Any(i => i.owner == this && i.method == methodName);
        }

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;

        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Vector3 localScale = Vector3.one;

        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Parent rotation and scale are ignored, so the world position is the parent's
            // position plus localPosition; Unity applies both.
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        // Keeps the world position, as Unity does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                gameObject.Change(() =>
                {
                    parentTransform?.children.Remove(this);
                    parentTransform = value;
                    value?.children.Add(this);
                });
                position = world;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 scale = parentTransform is null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { gameObject }.Concat(children.SelectMany(c => c.Tree()));
        }
    }
}

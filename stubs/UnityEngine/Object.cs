// Stand-in for the Unity engine, which can't run here: Object, GameObject, Component and the
// behaviour classes, with only the members that the game's scripts, the example and the tests use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool Destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// False for null and for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.Destroyed;
        }

        /// <summary>
        /// An active copy of a GameObject, with its children and components, named NAME(Clone).
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.SetActive(true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// The GameObject leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.Doomed.Add((GameObject)obj);
        }

        /// <summary>
        /// The components of type T on active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Host.Components.OfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            Host.Objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public string tag { get; set; }

        public Transform transform { get; private set; }

        public bool activeInHierarchy
        {
            get { return _activeSelf && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IEnumerable<Component> Components
        {
            get { return _components; }
        }

        public void SetActive(bool value)
        {
            _activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string otherTag)
        {
            return tag == otherTag;
        }

        /// <summary>
        /// The first active object of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, _activeSelf = _activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (var component in _components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
            Host.Components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object first, then its active children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in transform)
            {
                var found = child.gameObject.activeInHierarchy ? child.GetComponentInChildren<T>() : default(T);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public bool CompareTag(string otherTag)
        {
            return gameObject.CompareTag(otherTag);
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the host resumes it once a frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Host.Coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.Done = true;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour Owner;
        internal readonly int Frame;
        internal bool Done;
        private readonly IEnumerator _routine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Frame = Host.FrameCount;
            _routine = routine;
        }

        internal void Resume()
        {
            Done = Done || !_routine.MoveNext();
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute
    {
    }
}

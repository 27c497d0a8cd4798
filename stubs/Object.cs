// Stand-in of the Unity engine: objects, components and the hierarchy, as the scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object {
            return (T)Engine.clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
            T copy = Instantiate(original, parent, true);
            // Casts the copy to GameObject, so passing a component throws here, while Unity's
            // overloads also clone a component and return that component.
            Transform transform = ((GameObject)(Object)copy).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object {
            T copy = Instantiate(original);
            ((GameObject)(Object)copy).transform.SetParent(parent, worldPositionStays);
            return copy;
        }

        // distrutto alla fine del frame
        public static void Destroy(Object obj) {
            // Only a GameObject can be passed: a component throws InvalidCastException here,
            // whereas Unity's Destroy removes just that component.
            Engine.destroyed.Add((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Component {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Component {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag) {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return FindWithTag(tag);
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        internal bool started;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 position {
            // World position is the parent's position plus the local one, ignoring the parent's
            // rotation and scale, which Unity's Transform applies; rotation is likewise never
            // combined with the parent's.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform parent, bool worldPositionStays) {
            Vector3 world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        // rotazione in gradi attorno agli assi locali
        public void Rotate(Vector3 eulers) {
            rotation = rotation * Quaternion.Euler(eulers);
        }
    }

    public class MonoBehaviour : Component {
        public void StartCoroutine(IEnumerator routine) {
            Engine.startCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName) {
            StartCoroutine((IEnumerator)Engine.method(GetType(), methodName).Invoke(this, null));
        }
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        internal Vector3 force;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        // massa 1: la forza si somma alla velocita' al passo di fisica
        public void AddForce(Vector3 force) { this.force += force; }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Sprite : Object { }

    public class TextAsset : Object {
        public string text;
    }
}

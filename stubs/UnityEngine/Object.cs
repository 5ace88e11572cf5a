// Stand-in for Unity: objects, game objects, components and behaviours, as the game's scripts use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        //a destroyed object compares equal to null, as in Unity
        public static bool operator ==(Object a, Object b) {
            bool a_null = (object)a == null || a.destroyed;
            bool b_null = (object)b == null || b.destroyed;
            return a_null || b_null ? a_null == b_null : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return base.Equals(other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Takes effect at once and ignores anything but a GameObject, unlike Unity, which defers
        /// destruction to the end of the frame and can destroy single components.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject go = obj as GameObject;
            if (go == null)
                return;
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            PlayerLoop.objects.Remove(go);
        }

        //copies a GameObject, its tag, transform and components with their field values, into the running level
        public static Object Instantiate(Object original) {
            // Throws for anything but a GameObject, and the copy keeps the source's name, whereas
            // Unity appends (Clone); component fields are copied member by member, so
            // reference-type fields stay shared with the source.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.components.Clear();
            foreach (Component c in source.components)
                copy.components.Add(c.CloneFor(copy));
            return copy;
        }
    }

    public sealed class GameObject : Object {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) {
        }

        //a GameObject that is not live is a prefab: it stays outside the level until it is instantiated
        internal GameObject(string name, bool live) {
            this.name = name;
            AddComponent<Transform>();
            if (live)
                PlayerLoop.objects.Add(this);
        }

        public Transform transform {
            get { return (Transform)components[0]; }
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component c in components)
                if (c is T)
                    return (T)c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public string tag {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }

        internal Component CloneFor(GameObject owner) {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public void StartCoroutine(IEnumerator routine) {
            PlayerLoop.StartCoroutine(this, routine);
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}

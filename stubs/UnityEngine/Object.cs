// Stand-in for the Unity engine, written for this project (not Unity's code): objects, components,
// behaviours and transforms, with only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A missing or destroyed object tests false.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroying.Add(obj);

        /// <summary>
        /// Only a GameObject is accepted in this stub, where the cast throws for a Component,
        /// unlike Unity, which takes a Component too; the mark is put on the topmost root, where
        /// Unity only warns about a child object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var t = ((GameObject)target).transform;
            while (t.parent) t = t.parent;
            t.gameObject.keep = true;
        }

        /// <summary>
        /// The rotation argument is ignored in this stub, unlike Unity, which gives the copy that
        /// rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Engine.Clone(original, position, null);

        /// <summary>
        /// Rotation is ignored here as well, unlike Unity; the position is kept in the world when
        /// the copy is put under the parent.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) =>
            Engine.Clone(original, position, parent);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool active = true, inScene = true, keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => active && (transform.parent ? transform.parent.gameObject.activeInHierarchy : inScene);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activated(this, !was);
        }

        public T GetComponent<T>() where T : Component => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().Where(c => !c.destroyed).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) Engine.Activated(b, true);
            return c;
        }

        public void SendMessage(string methodName) => Engine.Send(this, methodName, null);
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        /// <summary>Flipping it on an active object runs OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour b && gameObject.activeInHierarchy) Engine.Activated(b, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the method by name after that much frame time, even when disabled or inactive.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));

        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>Position and angles add up along the parents, with no parent rotation or scale.</summary>
    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new();
        public Vector3 localPosition, localEulerAngles;

        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + localPosition : localPosition;
            set => localPosition = parentTransform ? value - parentTransform.position : value;
        }

        public Vector3 eulerAngles
        {
            get => parentTransform ? parentTransform.eulerAngles + localEulerAngles : localEulerAngles;
            set => localEulerAngles = parentTransform ? value - parentTransform.eulerAngles : value;
        }

        /// <summary>A new parent keeps the object where it is in the world.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position, e = eulerAngles;
                if (parentTransform) parentTransform.children.Remove(this); else Engine.roots.Remove(gameObject);
                parentTransform = value;
                if (parentTransform) parentTransform.children.Add(this); else { Engine.roots.Add(gameObject); gameObject.inScene = true; }
                position = p;
                eulerAngles = e;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }
}

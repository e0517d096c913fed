// Stand-in for the Unity engine: GameObject, Component, Behaviour, MonoBehaviour and Transform.
// Messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) are called by name,
// as Unity does; Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool dontDestroyOnLoad;

        public Transform transform { get; }

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
            }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // On a destroyed object SetActive silently returns, where Unity throws a
            // MissingReferenceException.
            if (activeSelfValue == value || destroyed)
                return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy)
                Activate(value);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
                Host.Activate(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// Runs the activation or deactivation messages over this object and its active children.
        /// </summary>
        internal void Activate(bool active)
        {
            foreach (Component c in components.ToArray())
            {
                if (destroyed || c.destroyed)
                    continue;
                if (active)
                    Host.Activate(c);
                else
                    Host.Deactivate(c);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                    child.gameObject.Activate(active);
            }
        }

        internal void RemoveComponent(Component c)
        {
            if (activeInHierarchy)
                Host.Deactivate(c);
            Host.Destroyed(c);
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            if (destroyed)
                return;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            bool active = activeInHierarchy;
            foreach (Component c in components.ToArray())
            {
                if (active)
                    Host.Deactivate(c);
                Host.Destroyed(c);
            }
            destroyed = true;
            transform.Attach(null, true);
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                    return;
                enabledValue = value;
                if (gameObject.activeInHierarchy && this is MonoBehaviour mb && Host.awoken.Contains(mb))
                    Host.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled
        {
            get { return !destroyed && enabledValue && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Starts even on an inactive object, where Unity refuses with an error. Like Unity, it
        /// runs the routine to its first yield before returning.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            Host.coroutines.Add(co);
            Host.Advance(co);
            return co;
        }

        public void StopAllCoroutines()
        {
            Host.coroutines.RemoveAll(co => co.owner == (object)this);
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { owner = this, method = methodName, at = Time.time + time });
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Transform parent { get; internal set; }

        public Vector3 position
        {
            // The world position is the parent's position plus the local offset; unlike Unity, the
            // parent's rotation and scale are ignored.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException, not Unity's
            // UnityException.
            return children[index];
        }

        public int GetSiblingIndex()
        {
            // A root object gives 0 here; Unity gives its place among the scene's root objects.
            return parent == null ? 0 : parent.children.IndexOf(this);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            bool was = gameObject.activeInHierarchy;
            Attach(newParent, worldPositionStays);
            if (was != gameObject.activeInHierarchy)
                gameObject.Activate(!was);
        }

        internal void Attach(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            if (worldPositionStays)
                position = world;
        }
    }

    public class RectTransform : Transform
    {
    }
}

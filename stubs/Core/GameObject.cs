// Part of the engine stand-in: UnityEngine.GameObject, a named node of the scene that holds
// components. Its transform is always a RectTransform (one class serves both).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        private readonly RectTransform m_Transform;

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            World.Register(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        /// <summary>Itself, as in Unity (a GameObject answers gameObject too).</summary>
        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf)
                {
                    return false;
                }
                Transform p = m_Transform.m_Parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object is silently ignored here, unlike Unity, which throws
            // MissingReferenceException when a destroyed GameObject is used.
            if (m_Destroyed || m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            Lifecycle.Refresh(this);
        }

        // ---- components --------------------------------------------------------------------

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        /// <summary>Self, then descendants, pre-order; without includeInactive only objects active in the hierarchy.</summary>
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (GameObject go in World.PreOrder(this, !includeInactive))
            {
                T found = go.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (GameObject go in World.PreOrder(this, !includeInactive))
            {
                list.AddRange(go.GetComponents<T>());
            }
            return list.ToArray();
        }

        /// <summary>Self, then each parent up to the root, active or not.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // A destroyed object gives null here, whereas Unity throws MissingReferenceException
            // instead.
            if (m_Destroyed)
            {
                return null;
            }
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: " + type + " is not a component type that can be added");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return m_Transform;
            }
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (Type needed in req.Types)
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is Behaviour b)
            {
                Lifecycle.AwakeAndEnable(b);
            }
            return c;
        }

        // ---- messages ----------------------------------------------------------------------

        public void SendMessage(string methodName)
        {
            Lifecycle.SendMessage(this, methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Lifecycle.SendMessage(this, methodName, value, true);
        }

        // ---- lookup ------------------------------------------------------------------------

        /// <summary>
        /// The first object active in the hierarchy with this name, or with this path ("A/B": a B
        /// whose parent is named A; a leading "/" anchors the path at a root).
        /// </summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            bool anchored = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject root in World.RootsSnapshot())
            {
                foreach (GameObject go in World.PreOrder(root, true))
                {
                    if (go.name == parts[parts.Length - 1] && MatchesPath(go, parts, anchored))
                    {
                        return go;
                    }
                }
            }
            return null;
        }

        private static bool MatchesPath(GameObject go, string[] parts, bool anchored)
        {
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i])
                {
                    return false;
                }
                t = t.m_Parent;
            }
            return !anchored || t == null;
        }
    }
}

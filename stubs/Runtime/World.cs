// Part of the engine stand-in: the scene itself (not a Unity type). It keeps every live
// GameObject in creation order, reparents, and destroys (at once or at the frame's end).
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class World
    {
        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<Object> s_PendingDestroy = new List<Object>();

        /// <summary>True while the host builds a scene: Awake / OnEnable wait for StartScene.</summary>
        internal static bool Loading = true;

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        /// <summary>Drops every object without callbacks; each one then equals null.</summary>
        internal static void Clear()
        {
            // Unlike unloading a scene in Unity, which sends OnDisable and OnDestroy to the
            // scripts, no script method runs here, and any queued destroys are dropped rather than
            // carried out.
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components)
                {
                    c.m_Destroyed = true;
                }
            }
            s_Objects.Clear();
            foreach (Object o in s_PendingDestroy)
            {
                o.m_PendingDestroy = false;
            }
            s_PendingDestroy.Clear();
        }

        // ---- walking -----------------------------------------------------------------------

        /// <summary>Root objects (no parent) in creation order, alive.</summary>
        internal static List<GameObject> RootsSnapshot()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
            {
                if (!go.m_Destroyed && go.transform.m_Parent == null)
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        /// <summary>
        /// The object and its descendants, pre-order. Each object's children are read when it is
        /// reached; with activeOnly an object that is not active in the hierarchy at that moment is
        /// skipped with its subtree.
        /// </summary>
        internal static IEnumerable<GameObject> PreOrder(GameObject root, bool activeOnly)
        {
            if (root == null || root.m_Destroyed)
            {
                yield break;
            }
            if (activeOnly && !root.activeInHierarchy)
            {
                yield break;
            }
            yield return root;
            Transform[] children = root.transform.m_Children.ToArray();
            foreach (Transform child in children)
            {
                if (child.m_Destroyed || !ReferenceEquals(child.m_Parent, root.transform))
                {
                    continue;
                }
                foreach (GameObject go in PreOrder(child.gameObject, activeOnly))
                {
                    yield return go;
                }
            }
        }

        /// <summary>Every object of the scene, pre-order over the roots in creation order.</summary>
        internal static IEnumerable<GameObject> All(bool activeOnly)
        {
            foreach (GameObject root in RootsSnapshot())
            {
                foreach (GameObject go in PreOrder(root, activeOnly))
                {
                    yield return go;
                }
            }
        }

        // ---- hierarchy changes -------------------------------------------------------------

        internal static void Reparent(Transform t, Transform newParent, bool worldPositionStays)
        {
            if (Object.IsNullOrDestroyed(t))
            {
                return;
            }
            if (Object.IsNullOrDestroyed(newParent))
            {
                newParent = null;
            }
            if (ReferenceEquals(newParent, t.m_Parent))
            {
                return;
            }
            if (newParent != null && newParent.IsChildOf(t))
            {
                Debug.LogError("Cannot make " + t.name + " a child of its own descendant " + newParent.name);
                return;
            }
            Vector3 world = t.position;
            Transform old = t.m_Parent;
            if (old != null)
            {
                old.m_Children.Remove(t);
            }
            t.m_Parent = newParent;
            if (newParent != null)
            {
                newParent.m_Children.Add(t);
            }
            // Only the world position is carried over when worldPositionStays is set; rotation and
            // scale are not, unlike Unity's SetParent, which also keeps the world rotation and
            // scale.
            if (worldPositionStays)
            {
                t.position = world;
            }
            // The moved object's scripts get no OnTransformParentChanged here, unlike Unity, which
            // sends it to the reparented transform's behaviours; only the old and new parents are
            // told, through OnTransformChildrenChanged.
            Lifecycle.Refresh(t.gameObject);
            if (old != null)
            {
                NotifyChildrenChanged(old);
            }
            if (newParent != null)
            {
                NotifyChildrenChanged(newParent);
            }
        }

        /// <summary>OnTransformChildrenChanged on the parent's live behaviours.</summary>
        internal static void NotifyChildrenChanged(Transform parent)
        {
            if (Object.IsNullOrDestroyed(parent))
            {
                return;
            }
            foreach (Component c in parent.gameObject.m_Components.ToArray())
            {
                if (c is Behaviour b && b.m_Live && !b.m_Destroyed)
                {
                    Lifecycle.Call(b, "OnTransformChildrenChanged");
                }
            }
        }

        // ---- destruction -------------------------------------------------------------------

        internal static void QueueDestroy(Object obj)
        {
            s_PendingDestroy.Add(obj);
        }

        /// <summary>Runs the destroys asked for during the frame (and any they ask for).</summary>
        internal static void RunPendingDestroys()
        {
            while (s_PendingDestroy.Count > 0)
            {
                Object[] batch = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (Object o in batch)
                {
                    if (!o.m_Destroyed)
                    {
                        DestroyNow(o);
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                obj.m_PendingDestroy = true;
                DestroyGameObject(go);
            }
            else if (obj is Transform tr)
            {
                obj.m_PendingDestroy = false;
                Debug.LogError("Can't destroy the Transform of '" + tr.name + "': destroy its GameObject instead.");
            }
            else if (obj is Component c)
            {
                obj.m_PendingDestroy = true;
                DestroyComponent(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> subtree = new List<GameObject>(PreOrder(go, false));
            // OnDisable for what was running, then OnDestroy for what had woken up.
            foreach (GameObject o in subtree)
            {
                foreach (Component c in o.m_Components.ToArray())
                {
                    if (c is Behaviour b && b.m_Live)
                    {
                        b.m_Live = false;
                        Lifecycle.Call(b, "OnDisable");
                    }
                }
            }
            foreach (GameObject o in subtree)
            {
                foreach (Component c in o.m_Components.ToArray())
                {
                    if (c is Behaviour b && b.m_AwakeCalled && !b.m_Destroyed)
                    {
                        Lifecycle.Call(b, "OnDestroy");
                    }
                }
            }
            Transform parent = go.transform.m_Parent;
            foreach (GameObject o in subtree)
            {
                o.m_Destroyed = true;
                foreach (Component c in o.m_Components)
                {
                    c.m_Destroyed = true;
                }
                s_Objects.Remove(o);
            }
            if (parent != null)
            {
                parent.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                NotifyChildrenChanged(parent);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.m_Live)
                {
                    b.m_Live = false;
                    Lifecycle.Call(b, "OnDisable");
                }
                if (b.m_AwakeCalled)
                {
                    Lifecycle.Call(b, "OnDestroy");
                }
            }
            if (c.m_GameObject != null)
            {
                c.m_GameObject.m_Components.Remove(c);
            }
            c.m_Destroyed = true;
        }
    }
}

// Part of the engine stand-in (not a Unity type): the host's controls. The console start and the
// tests play the engine's part through it: build a scene, start it, run frames, and feed clicks,
// drags, keys and the application's quit.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<Action> s_Queue = new List<Action>();

        // Positions between the start and the end of a drag.
        private const int DragSteps = 5;

        /// <summary>True from Reset() until StartScene(): Awake / OnEnable wait while the scene is built.</summary>
        public static bool Loading
        {
            get { return World.Loading; }
        }

        /// <summary>
        /// Empties the world (objects dropped without callbacks, pending destroys cleared) and clears
        /// Resources, Input, Time and the queued input; makes a new EventSystem.current.
        /// PlayerPrefs are left alone. The next scene is then being built (Loading).
        /// </summary>
        public static void Reset()
        {
            World.Clear();
            World.Loading = true;
            s_Queue.Clear();
            Resources.Clear();
            Input.Reset();
            Time.Reset();
            EventSystem.current = new EventSystem();
        }

        /// <summary>Ends the loading: Awake then OnEnable for every behaviour active in the hierarchy,
        /// pre-order over the roots in creation order. Start comes with the first frame.</summary>
        public static void StartScene()
        {
            World.Loading = false;
            foreach (GameObject root in World.RootsSnapshot())
            {
                Lifecycle.Refresh(root);
            }
        }

        /// <summary>
        /// One frame: the behaviours running now are noted; Time advances; the queued input is
        /// delivered; Start (once) then Update for the noted behaviours still running; the
        /// destroys asked for take effect; keys and buttons stop being "down".
        /// </summary>
        public static void Frame(float deltaTime)
        {
            List<Behaviour> running = new List<Behaviour>();
            foreach (GameObject go in World.All(true))
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is Behaviour b && b.m_Live)
                    {
                        running.Add(b);
                    }
                }
            }

            Time.Advance(deltaTime);

            Action[] queued = s_Queue.ToArray();
            s_Queue.Clear();
            foreach (Action deliver in queued)
            {
                Lifecycle.Guard(deliver);
            }

            foreach (Behaviour b in running)
            {
                if (!b.m_Started && IsRunning(b))
                {
                    b.m_Started = true;
                    Lifecycle.Call(b, "Start");
                }
            }
            foreach (Behaviour b in running)
            {
                if (b.m_Started && IsRunning(b))
                {
                    Lifecycle.Call(b, "Update");
                }
            }

            World.RunPendingDestroys();
            Input.EndFrame();
        }

        private static bool IsRunning(Behaviour b)
        {
            return !b.m_Destroyed && b.m_Live && b.enabled && b.gameObject.activeInHierarchy;
        }

        // ---- pointer and keys (delivered in the next frame) -------------------------------

        /// <summary>A click on target, to the first of target and its parents that handles it.</summary>
        public static void Click(GameObject target)
        {
            s_Queue.Add(() => DeliverClick(target));
        }

        /// <summary>A drag from one screen point to another: begin-drag, a few drag steps, end-drag.</summary>
        public static void Drag(Vector2 from, Vector2 to)
        {
            s_Queue.Add(() => DeliverDrag(from, to));
        }

        /// <summary>A key that is down during the next frame.</summary>
        public static void Key(KeyCode key)
        {
            s_Queue.Add(() => Input.PressKey(key));
        }

        // ---- application quit -------------------------------------------------------------

        /// <summary>OnApplicationQuit on the behaviours of the active objects, then PlayerPrefs.Save().</summary>
        public static void Quit()
        {
            foreach (Behaviour b in AwakeOnActiveObjects())
            {
                if (!b.m_Destroyed)
                {
                    Lifecycle.Call(b, "OnApplicationQuit");
                }
            }
            PlayerPrefs.Save();
        }

        // ---- looking at the scene ---------------------------------------------------------

        /// <summary>The topmost object whose graphic takes rays at that point, or null.</summary>
        public static GameObject Raycast(Vector2 screenPosition)
        {
            return UIRaycaster.Raycast(screenPosition);
        }

        /// <summary>The root objects, alive, in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return World.RootsSnapshot(); }
        }

        // ---- delivery ---------------------------------------------------------------------

        private static List<Behaviour> AwakeOnActiveObjects()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in World.All(true))
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is Behaviour b && b.m_AwakeCalled)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        private static void DeliverClick(GameObject target)
        {
            if (Object.IsNullOrDestroyed(target))
            {
                return;
            }
            Vector2 position = target.transform.position;
            Input.Pointer(position);
            Input.PressButton(0);
            Input.ReleaseButton(0);
            PointerEventData data = new PointerEventData(EventSystem.current)
            {
                position = position,
                pointerCurrentRaycast = new RaycastResult { gameObject = target },
            };
            ExecuteHierarchy<IPointerClickHandler>(target, h => h.OnPointerClick(data));
        }

        private static void DeliverDrag(Vector2 from, Vector2 to)
        {
            RaycastResult pressRay = RayAt(from);
            Input.Pointer(from);
            Input.PressButton(0);
            GameObject dragged = FindHandlerObject(pressRay.gameObject, c => c is IBeginDragHandler || c is IDragHandler);
            if (dragged == null)
            {
                Input.ReleaseButton(0);
                Input.Pointer(to);
                return;
            }
            PointerEventData data = new PointerEventData(EventSystem.current)
            {
                position = from,
                pointerCurrentRaycast = pressRay,
            };
            Execute<IBeginDragHandler>(dragged, h => h.OnBeginDrag(data));

            for (int i = 1; i <= DragSteps; i++)
            {
                Vector2 p = Vector2.Lerp(from, to, i / (float)DragSteps);
                Input.Pointer(p);
                data.position = p;
                data.pointerCurrentRaycast = RayAt(p);
                Execute<IDragHandler>(dragged, h => h.OnDrag(data));
            }

            Input.Pointer(to);
            Input.ReleaseButton(0);
            data.position = to;
            data.pointerCurrentRaycast = RayAt(to);
            Execute<IEndDragHandler>(dragged, h => h.OnEndDrag(data));
        }

        private static RaycastResult RayAt(Vector2 p)
        {
            return new RaycastResult { gameObject = Raycast(p) };
        }

        /// <summary>The handlers of that kind on the object itself (active and enabled ones).</summary>
        private static void Execute<T>(GameObject go, Action<T> call) where T : class
        {
            if (Object.IsNullOrDestroyed(go))
            {
                return;
            }
            foreach (T handler in Handlers<T>(go))
            {
                Lifecycle.Guard(() => call(handler));
            }
        }

        /// <summary>The handlers of that kind on the first of the object and its parents that has one.</summary>
        private static void ExecuteHierarchy<T>(GameObject go, Action<T> call) where T : class
        {
            GameObject receiver = FindHandlerObject(go, c => c is T);
            if (receiver != null)
            {
                Execute(receiver, call);
            }
        }

        private static GameObject FindHandlerObject(GameObject go, Func<Component, bool> isHandler)
        {
            for (Transform t = go != null && !go.m_Destroyed ? go.transform : null; t != null; t = t.m_Parent)
            {
                foreach (Component c in t.gameObject.m_Components)
                {
                    if (isHandler(c) && IsEventReceiver(c))
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }

        private static List<T> Handlers<T>(GameObject go) where T : class
        {
            List<T> list = new List<T>();
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is T handler && IsEventReceiver(c))
                {
                    list.Add(handler);
                }
            }
            return list;
        }

        private static bool IsEventReceiver(Component c)
        {
            return !c.m_Destroyed && (!(c is Behaviour b) || (b.enabled && b.gameObject.activeInHierarchy));
        }
    }
}

// Part of the engine stand-in (not a Unity type): calls the scripts' lifecycle methods and
// messages, found by name through reflection, and catches what they throw (written to the
// console like Debug.LogException; play goes on).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The lifecycle method of that name (no parameter), declared anywhere in the class
        /// chain; the most derived wins.</summary>
        private static MethodInfo Find(Type type, string name)
        {
            (Type, string) key = (type, name);
            if (s_Cache.TryGetValue(key, out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(Behaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    break;
                }
            }
            s_Cache[key] = found;
            return found;
        }

        internal static void Call(Behaviour b, string name)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m != null)
            {
                Invoke(b, m, null);
            }
        }

        /// <summary>Runs a method; an exception it throws is written to the console.</summary>
        internal static void Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, CultureInfo.InvariantCulture);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>Runs an action of the host (an event handler); an exception is written to the console.</summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // ---- activation --------------------------------------------------------------------

        /// <summary>
        /// Brings the behaviours of an object's subtree in line with its activation: Awake (once)
        /// then OnEnable for those now active, OnDisable for those no longer. Pre-order; each object
        /// is checked when reached, so an Awake that deactivates later objects keeps them asleep.
        /// </summary>
        internal static void Refresh(GameObject root)
        {
            if (World.Loading)
            {
                return;
            }
            foreach (GameObject go in World.PreOrder(root, false))
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is Behaviour b && !b.m_Destroyed)
                    {
                        if (go.activeInHierarchy)
                        {
                            AwakeAndEnable(b);
                        }
                        else
                        {
                            UpdateLive(b);
                        }
                    }
                }
            }
        }

        /// <summary>Awake (first time) then OnEnable, when the object is active and no scene is loading.</summary>
        internal static void AwakeAndEnable(Behaviour b)
        {
            if (World.Loading || b.m_Destroyed || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.m_AwakeCalled)
            {
                b.m_AwakeCalled = true;
                Call(b, "Awake");
            }
            UpdateLive(b);
        }

        /// <summary>OnEnable / OnDisable when whether the behaviour should run has changed.</summary>
        internal static void UpdateLive(Behaviour b)
        {
            bool should = !World.Loading && !b.m_Destroyed && b.m_AwakeCalled && b.enabled
                && b.m_GameObject != null && b.m_GameObject.activeInHierarchy;
            if (should && !b.m_Live)
            {
                b.m_Live = true;
                Call(b, "OnEnable");
            }
            else if (!should && b.m_Live)
            {
                b.m_Live = false;
                Call(b, "OnDisable");
            }
        }

        // ---- SendMessage -------------------------------------------------------------------

        internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue)
        {
            if (Object.IsNullOrDestroyed(go))
            {
                return;
            }
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed)
                {
                    continue;
                }
                MethodInfo m = FindMessageTarget(mb.GetType(), methodName, hasValue);
                if (m == null)
                {
                    continue;
                }
                received = true;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    if (!TryConvert(value, ps[0].ParameterType, out object arg))
                    {
                        Debug.LogError("SendMessage " + methodName + ": cannot pass " + value + " as " + ps[0].ParameterType.Name);
                        continue;
                    }
                    args = new[] { arg };
                }
                Invoke(mb, m, args);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver");
            }
        }

        /// <summary>An instance method of that name with no parameter or one, anywhere in the class
        /// chain; with a value the one-parameter form is preferred, without it the bare one.</summary>
        private static MethodInfo FindMessageTarget(Type type, string name, bool hasValue)
        {
            MethodInfo bare = null;
            MethodInfo withArg = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int n = m.GetParameters().Length;
                    if (n == 0 && bare == null)
                    {
                        bare = m;
                    }
                    else if (n == 1 && withArg == null)
                    {
                        withArg = m;
                    }
                }
            }
            return hasValue ? (withArg ?? bare) : (bare ?? withArg);
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            if (value == null)
            {
                result = type.IsValueType ? Activator.CreateInstance(type) : null;
                return true;
            }
            if (type.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            try
            {
                result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

// Part of the engine stand-in (not a Unity type): Instantiate. It copies a hierarchy the way
// Unity's serializer does: new objects and new component instances (their initialisers run),
// then the serialized fields copied; references into the copied hierarchy point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

// [NonSerialized] and [Serializable] are read from the metadata flags the compiler sets for them;
// the BCL marks those flags obsolete (they served the old binary formatter), Unity's rules use them.
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Unity stops following nested serializable classes at this depth.
        private const int MaxDepth = 10;

        internal static Object Instantiate(Object original, Transform parent, bool hasParent)
        {
            if (ReferenceEquals(original, null))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original.m_Destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate has been destroyed.");
            }
            if (hasParent && Object.IsNullOrDestroyed(parent))
            {
                parent = null;
                hasParent = false;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> originals = new List<GameObject>();
            GameObject root = CreateTree(source, null, map, originals);
            root.name = source.name + "(Clone)";

            // New component instances, in the same order.
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            foreach (GameObject o in originals)
            {
                GameObject c = (GameObject)map[o];
                foreach (Component oc in o.m_Components)
                {
                    if (oc is Transform)
                    {
                        continue;
                    }
                    Component cc;
                    try
                    {
                        cc = (Component)Activator.CreateInstance(oc.GetType(), true);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
                        continue;
                    }
                    cc.m_GameObject = c;
                    c.m_Components.Add(cc);
                    map[oc] = cc;
                    pairs.Add((oc, cc));
                }
            }
            // Then their serialized fields.
            foreach ((Component oc, Component cc) in pairs)
            {
                CopyFields(oc, cc, oc.GetType(), map, 0);
            }

            // Placed under the parent at the original's local position, or as a root where the
            // original stands in the world.
            if (hasParent)
            {
                root.transform.m_Parent = parent;
                parent.m_Children.Add(root.transform);
                root.transform.localPosition = source.transform.localPosition;
            }
            else
            {
                root.transform.localPosition = source.transform.position;
            }
            Lifecycle.Refresh(root);
            if (hasParent)
            {
                World.NotifyChildrenChanged(parent);
            }
            return original is GameObject ? root : map.TryGetValue(original, out Object result) ? result : null;
        }

        private static GameObject CreateTree(GameObject original, Transform cloneParent, Dictionary<Object, Object> map, List<GameObject> originals)
        {
            GameObject clone = new GameObject(original.name);
            clone.m_ActiveSelf = original.m_ActiveSelf;
            // Of the transform, only the local position, scale, Euler rotation and sizeDelta are
            // carried over in this stub; Unity's Instantiate copies all of the transform's
            // serialized state.
            RectTransform ot = (RectTransform)original.transform;
            RectTransform ct = (RectTransform)clone.transform;
            ct.localPosition = ot.localPosition;
            ct.localScale = ot.localScale;
            ct.localEulerAngles = ot.localEulerAngles;
            ct.sizeDelta = ot.sizeDelta;
            if (cloneParent != null)
            {
                ct.m_Parent = cloneParent;
                cloneParent.m_Children.Add(ct);
            }
            map[original] = clone;
            map[ot] = ct;
            originals.Add(original);
            foreach (Transform child in ot.m_Children.ToArray())
            {
                CreateTree(child.gameObject, ct, map, originals);
            }
            return clone;
        }

        // ---- the serializer's rules --------------------------------------------------------

        private static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!IsSerializedField(f))
                    {
                        continue;
                    }
                    object value = f.GetValue(source);
                    f.SetValue(target, CopyValue(value, f.FieldType, map, depth + 1));
                }
            }
        }

        /// <summary>Public or [SerializeField]; not static, readonly, const or [NonSerialized]; of a serializable type.</summary>
        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0)
            {
                return false;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
            {
                return false;
            }
            return IsSerializableType(f.FieldType);
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsEnum || t == typeof(string))
            {
                return true;
            }
            if (t.IsPrimitive)
            {
                return t != typeof(IntPtr) && t != typeof(UIntPtr);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer)
            {
                return false;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableElement(t.GetGenericArguments()[0]);
            }
            if (t.Assembly == typeof(Object).Assembly)
            {
                // The engine's own structs (Vector2, Vector3, Color, Rect...); its classes are not plain data.
                return t.IsValueType;
            }
            if (t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System")))
            {
                return false;
            }
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        private static bool IsSerializableElement(Type e)
        {
            if (e.IsArray || (e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)))
            {
                return false;
            }
            return IsSerializableType(e);
        }

        private static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy in this stub; Unity's serializer has no null for
            // a field of a [Serializable] class and gives the clone a new default instance there.
            if (value == null)
            {
                return null;
            }
            if (value is Object uo)
            {
                return map.TryGetValue(uo, out Object counterpart) ? counterpart : uo;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return value;
            }
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                Array src = (Array)value;
                Array dst = Array.CreateInstance(e, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    dst.SetValue(CopyValue(src.GetValue(i), e, map, depth), i);
                }
                return dst;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type e = type.GetGenericArguments()[0];
                IList dst = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    dst.Add(CopyValue(item, e, map, depth));
                }
                return dst;
            }
            if (type.IsValueType && type.Assembly == typeof(Object).Assembly)
            {
                return value;
            }
            if (depth > MaxDepth)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            // A [Serializable] class or struct of the game: a new one, field by field (its declared type).
            object copy = NewInstance(type);
            CopyFields(value, copy, type, map, depth);
            return copy;
        }

        private static object NewInstance(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}

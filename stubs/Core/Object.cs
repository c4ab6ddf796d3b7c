// Part of the engine stand-in: UnityEngine.Object, the base of everything the engine owns
// (game objects, components, sprites, assets). A destroyed object compares equal to null.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = "";
        // Set once the object is gone: it then equals null (Unity's "fake null").
        internal bool m_Destroyed;
        // Set by Destroy until the end of the frame removes the object.
        internal bool m_PendingDestroy;

        public string name
        {
            get { return GetObjectName(); }
            set { SetObjectName(value); }
        }

        internal virtual string GetObjectName() { return m_Name; }
        internal virtual void SetObjectName(string value) { m_Name = value ?? ""; }

        internal static bool IsNullOrDestroyed(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNullOrDestroyed(a);
            bool bNull = IsNullOrDestroyed(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNullOrDestroyed(o);
        }

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && m_Destroyed;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            if (m_Destroyed)
            {
                return "null";
            }
            return name + " (" + GetType().FullName + ")";
        }

        // ---- Instantiate -------------------------------------------------------------------

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, parent != null);
        }

        // ---- Destroy -----------------------------------------------------------------------

        /// <summary>Destroys the object at the end of the current frame; until then it stays.</summary>
        public static void Destroy(Object obj)
        {
            if (IsNullOrDestroyed(obj) || obj.m_PendingDestroy)
            {
                return;
            }
            obj.m_PendingDestroy = true;
            World.QueueDestroy(obj);
        }

        /// <summary>Destroys the object at once.</summary>
        public static void DestroyImmediate(Object obj)
        {
            if (IsNullOrDestroyed(obj))
            {
                return;
            }
            World.DestroyNow(obj);
        }
    }
}

// Part of the engine stand-in: UnityEngine.AndroidJavaObject, the bridge to Java objects. There is
// no Java VM here: each call is written to the console as the call it is, with its arguments, and
// returns the default. A call that returns a Java object returns a stand-in named after the call,
// so that the calls made on it are written too.
using System;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>What this stands for, e.g. "com.unity3d.player.UnityPlayer.currentActivity".</summary>
        internal readonly string m_Name;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_Name = className;
            Write("new " + className + Arguments(args));
        }

        // A stand-in for an object a call returned: named, not announced.
        internal AndroidJavaObject(string name, bool quiet)
        {
            m_Name = name;
        }

        public void Call(string methodName, params object[] args)
        {
            Write(m_Name + ".Call" + Arguments(Prepend(methodName, args)));
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Write(m_Name + ".Call<" + typeof(ReturnType).Name + ">" + Arguments(Prepend(methodName, args)));
            return Result<ReturnType>(m_Name + "." + methodName + "()");
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Write(m_Name + ".CallStatic" + Arguments(Prepend(methodName, args)));
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Write(m_Name + ".CallStatic<" + typeof(ReturnType).Name + ">" + Arguments(Prepend(methodName, args)));
            return Result<ReturnType>(m_Name + "." + methodName + "()");
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Write(m_Name + ".GetStatic<" + typeof(FieldType).Name + ">(" + fieldName + ")");
            return Result<FieldType>(m_Name + "." + fieldName);
        }

        public override string ToString()
        {
            return m_Name;
        }

        private static T Result<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(name, true);
            }
            return default(T);
        }

        private static void Write(string call)
        {
            Console.WriteLine("[Android] " + call);
        }

        private static object[] Prepend(string first, object[] rest)
        {
            object[] all = new object[(rest == null ? 0 : rest.Length) + 1];
            all[0] = first;
            if (rest != null)
            {
                Array.Copy(rest, 0, all, 1, rest.Length);
            }
            return all;
        }

        private static string Arguments(object[] args)
        {
            StringBuilder sb = new StringBuilder("(");
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(", ");
                    }
                    object a = args[i];
                    sb.Append(a == null ? "null" : a is bool b ? (b ? "true" : "false") : Convert.ToString(a, CultureInfo.InvariantCulture));
                }
            }
            return sb.Append(')').ToString();
        }
    }
}

// Part of the engine stand-in: UnityEngine.AndroidJavaClass, a handle on a Java class. There is no
// Java VM here: its static calls are written to the console (see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
        }
    }
}

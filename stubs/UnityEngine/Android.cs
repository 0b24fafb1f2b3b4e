// Stand-in for the Unity engine's bridge to the phone's Android side, not the engine: the
// activity is a device that isn't rebuilt here, so each call it gets is printed as one line,
// "[android] <method> <arg>", a byte array as upper-case hex.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + methodName + " " + string.Join(" ", args.Select(a => a is byte[] bytes ? Convert.ToHexString(bytes) : a?.ToString())));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
    }
}

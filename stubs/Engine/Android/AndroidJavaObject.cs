// Stand-in for Unity's Android JNI classes: this machine is not Android, so calls are recorded and return no result.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Every Java call asked for, oldest first.
        public static readonly List<(string className, string method, object[] args)> calls = new List<(string, string, object[])>();

        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args) { calls.Add((className, methodName, args)); }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return default(ReturnType);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

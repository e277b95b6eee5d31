// Stand-in for the engine's (UnityEngine) AndroidJavaObject, the bridge to a Java class on the
// device. There is no device here: each object records the calls it gets, and answers a call with
// the function set for that method in Answers, or the type's default.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Every Java object made so far, so a caller can look at what reached it.
        /// </summary>
        public static readonly List<AndroidJavaObject> Instances = new List<AndroidJavaObject>();

        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();
        public readonly Dictionary<string, Func<object[], object>> Answers = new Dictionary<string, Func<object[], object>>();

        public AndroidJavaObject(string className)
        {
            ClassName = className;
            Instances.Add(this);
        }

        public string ClassName { get; private set; }

        public static AndroidJavaObject Find(string className)
        {
            return Instances.LastOrDefault(o => o.ClassName == className);
        }

        public void Call(string methodName, params object[] args)
        {
            Calls.Add(new KeyValuePair<string, object[]>(methodName, args));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            Func<object[], object> answer;
            return Answers.TryGetValue(methodName, out answer) ? (T)answer(args) : default(T);
        }
    }
}

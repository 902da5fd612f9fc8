// Stand-in for Unity's Android Java bridge (AndroidJavaClass/AndroidJavaObject) and the iOS notification types that
// IOSPNS names: the device is absent, so a Java call answers with a blank value of the asked type.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public T Call<T>(string method, params object[] args) => Blank<T>(className + "." + method);
        public void Call(string method, params object[] args) { }
        public T Get<T>(string field) => Blank<T>(className + "." + field);
        public T GetStatic<T>(string field) => Blank<T>(className + "." + field);
        public T CallStatic<T>(string method, params object[] args) => Blank<T>(className + "." + method);
        public void CallStatic(string method, params object[] args) { }
        internal static T Blank<T>(string what)
        {
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(what);
            return default;
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.iOS
{
    public class LocalNotification { }
    public static class NotificationServices { }
}

namespace UnityEngine.SocialPlatforms { }

// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the game's Android plug-in
// com.quareza.braroto.mylibrary.UnityBinder: the app version, the store's version (NINJA_STORE_VERSION,
// default the app's, so no update is due) and payments, which answer unpaid: nothing is bought.
using System;
using com.quareza.braroto.mylibrary;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(className + "." + fieldName);
        }

        /// <summary>
        /// Arguments are dropped and only UnityBinder's calls act, unlike Unity, which passes them
        /// to the Java static method.
        /// </summary>
        public void CallStatic(string methodName, params object[] args)
        {
            if (className == UnityBinder.ClassName) UnityBinder.Call(methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return className == UnityBinder.ClassName ? (T)(object)UnityBinder.Version(methodName) : default(T);
        }
    }
}

namespace com.quareza.braroto.mylibrary
{
    public static class UnityBinder
    {
        public static readonly string ClassName = typeof(UnityBinder).FullName;
        public static string AppVersion = "1.0.0"; // only a test sets another

        internal static string Version(string methodName)
        {
            if (methodName == "getMarketVersionFast") return Environment.GetEnvironmentVariable("NINJA_STORE_VERSION") ?? AppVersion;
            return AppVersion;
        }

        internal static void Call(string methodName)
        {
            if (methodName.StartsWith("Patment")) Console.WriteLine("payment " + methodName + " asked: not paid");
        }

        // only a test calls this: the store reports a payment, as the plug-in's callback would
        public static void ReportPayment(string product) { UnityEngine.Runtime.SendMessage("PluginManager", "PaymentComplite", product); }
    }
}

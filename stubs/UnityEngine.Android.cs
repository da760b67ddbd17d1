// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJNI) and for the
// app's own Java side that Zenritro_Utils2018 calls, class com.example.passmsg.MainActivity: toasts,
// the installed-game check (only this game, Application.identifier, is installed), local notifications
// and the promo-code prompt, printed on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        /// <summary>The local notifications scheduled and not cancelled.</summary>
        public static List<string> notifications = new List<string>();

        /// <summary>The details of the notification that the player opened to start the game, "" when none.</summary>
        public static string openedNotification = "";

        public AndroidJavaClass(string className) { }

        public void CallStatic(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "showUnityMsg":
                    Console.WriteLine("[toast] " + args[0]);
                    break;
                case "createLocalNotification":
                    notifications.Add((string)args[0]);
                    Console.WriteLine($"[notification in {(long)args[2] / 3600000} h] {args[1]}: {args[0]}");
                    break;
                case "CancleAllLocalNotifs":
                    notifications.Clear();
                    break;
                case "showPromoCode":
                    Console.WriteLine("[prompt] " + args[0]);
                    break;
                default:
                    throw new MissingMethodException("MainActivity", methodName);
            }
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            string answer = methodName == "isInstalled" ? ((string)args[0] == Application.identifier ? "true" : "false") : openedNotification;
            if (methodName == "getLocalNotifValues") openedNotification = "";
            return (T)(object)answer;
        }
    }

    /// <summary>A java.lang.String.</summary>
    public class AndroidJavaObject
    {
        readonly string value;

        public AndroidJavaObject(string className, params object[] args) => value = (string)args[0];

        /// <summary>hashCode, as Java computes it.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            int hash = 0;
            foreach (char c in value) hash = unchecked(31 * hash + c);
            return (T)(object)hash;
        }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
        public static int DetachCurrentThread() => 0;
    }
}

// Stand-in for Firebase Analytics (Firebase.Analytics): every call writes one line through
// Debug.Log: "[Firebase] <event> name=value ..." for events, "[Firebase] <call> ..." otherwise.
using System.Globalization;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string Name;
        internal readonly object Value;

        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }
    }

    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";

        /// <summary>
        /// Any name is logged here; Firebase Analytics checks event and parameter names against its
        /// naming rules and does not log events that break them.
        /// </summary>
        public static void LogEvent(string name)
        {
            Debug.Log("[Firebase] " + name);
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            Debug.Log("[Firebase] " + name + " " + parameterName + "=" + Text(parameterValue));
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Debug.Log("[Firebase] " + name + " " + parameterName + "=" + Text(parameterValue));
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string line = "[Firebase] " + name;
            if (parameters != null)
            {
                foreach (Parameter parameter in parameters)
                {
                    line += " " + parameter.Name + "=" + Text(parameter.Value);
                }
            }
            Debug.Log(line);
        }

        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Debug.Log("[Firebase] SetCurrentScreen screenName=" + Text(screenName) + " screenClass=" + Text(screenClass));
        }

        public static void SetUserProperty(string name, string property)
        {
            Debug.Log("[Firebase] SetUserProperty " + name + "=" + Text(property));
        }

        static string Text(object value)
        {
            return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

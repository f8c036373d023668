// Stand-in for the phone's Java side: every call is logged, and a call that returns a value is
// answered from phone.json (next to the program), keyed by method or field name.
using System;
using System.IO;
using LitJson;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private static JsonData s_Settings;
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("[phone] new " + className + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>The phone's settings, from phone.json; a tester may change them as the phone's state changes.</summary>
        public static JsonData Settings
        {
            get
            {
                if (s_Settings == null)
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "phone.json");
                    s_Settings = File.Exists(file) ? JsonMapper.ToObject(File.ReadAllText(file)) : new JsonData();
                    s_Settings.SetJsonType(JsonType.Object);
                }
                return s_Settings;
            }
        }

        /// <summary>The phone's answer for key, or defaultValue.</summary>
        public static string Setting(string key, string defaultValue)
        {
            return Settings.ContainsKey(key) ? Settings[key].ToString() : defaultValue;
        }

        private T Answer<T>(string method, object[] args)
        {
            Debug.Log("[phone] " + className + "." + method + "(" + string.Join(", ", args) + ")");
            string value = Setting(method, null);
            if (value == null)
            {
                return default(T);
            }
            return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void Call(string methodName, params object[] args)
        {
            Answer<string>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Answer<string>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
            {
                return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            }
            return Answer<T>(fieldName, new object[0]);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

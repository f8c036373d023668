// Stand-in for the engine's prefab loader: builds a GameObject asset from a JSON prefab
// (the format the README describes) and sets component fields as the engine's serializer does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    public static class Prefab
    {
        private static Dictionary<string, Type> s_Types;

        /// <summary>The component class of that simple name, from the engine, the UI kit or the game.</summary>
        public static Type FindType(string name)
        {
            if (s_Types == null)
            {
                s_Types = new Dictionary<string, Type>();
                foreach (Type t in typeof(Prefab).Assembly.GetTypes())
                {
                    if (!t.IsGenericTypeDefinition && !t.IsNested)
                    {
                        s_Types[t.Name] = t;
                    }
                }
            }
            Type found;
            return s_Types.TryGetValue(name, out found) ? found : null;
        }

        /// <summary>Builds the GameObject asset (not in the scene) that a prefab's JSON describes.</summary>
        public static GameObject Build(string json)
        {
            JsonData rootNode = JsonMapper.ToObject(json);
            List<KeyValuePair<Component, JsonData>> pending = new List<KeyValuePair<Component, JsonData>>();
            GameObject root = BuildNode(rootNode, null, pending);
            Func<string, Type, object> reference = (path, type) => Find(root, path, type);
            foreach (KeyValuePair<Component, JsonData> item in pending)
            {
                foreach (string key in item.Value.Keys)
                {
                    if (key != "type")
                    {
                        SetMember(item.Key, key, item.Value[key], reference);
                    }
                }
            }
            return root;
        }

        private static GameObject BuildNode(JsonData node, Transform parent, List<KeyValuePair<Component, JsonData>> pending)
        {
            GameObject go = new GameObject(node.ContainsKey("name") ? (string)node["name"] : "GameObject", true);
            go.transform.Attach(parent);
            if (node.ContainsKey("active"))
            {
                go.SetActiveSilently((bool)node["active"]);
            }
            if (node.ContainsKey("tag"))
            {
                go.tag = (string)node["tag"];
            }
            if (node.ContainsKey("components"))
            {
                foreach (JsonData c in node["components"])
                {
                    Type type = FindType((string)c["type"]);
                    if (type == null)
                    {
                        throw new ArgumentException("prefab: no component type " + c["type"]);
                    }
                    Component component = type == typeof(Transform) ? go.transform : go.AddComponent(type);
                    pending.Add(new KeyValuePair<Component, JsonData>(component, c));
                }
            }
            if (node.ContainsKey("children"))
            {
                foreach (JsonData child in node["children"])
                {
                    BuildNode(child, go.transform, pending);
                }
            }
            return go;
        }

        /// <summary>The object at path under root ("" for root), or its component of the given type.</summary>
        public static object Find(GameObject root, string path, Type type)
        {
            Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (t == null)
            {
                return null;
            }
            if (type == null || type == typeof(GameObject) || type == typeof(Object))
            {
                return t.gameObject;
            }
            return t.gameObject.GetComponent(type);
        }

        /// <summary>Sets a field or property by name, private ones included, converting the raw value.</summary>
        public static void SetMember(object target, string member, object raw, Func<string, Type, object> reference)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(member, flags);
                if (f != null)
                {
                    f.SetValue(target, ConvertValue(raw, f.FieldType, reference));
                    return;
                }
                PropertyInfo p = t.GetProperty(member, flags);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, ConvertValue(raw, p.PropertyType, reference));
                    return;
                }
            }
            throw new ArgumentException(target.GetType().Name + " has no field " + member);
        }

        /// <summary>
        /// Converts a JSON value or a plain string to the type asked for: "@path[:Type]" is an object
        /// that reference finds, "res:path[:Type]" a resource, an array a list, an object a new
        /// instance with its members set.
        /// </summary>
        public static object ConvertValue(object raw, Type type, Func<string, Type, object> reference)
        {
            JsonData json = raw as JsonData;
            if (json != null && json.IsArray)
            {
                return ConvertArray(json, type, reference);
            }
            if (json != null && json.IsObject)
            {
                object instance = Activator.CreateInstance(type, true);
                foreach (string key in json.Keys)
                {
                    SetMember(instance, key, json[key], reference);
                }
                return instance;
            }
            string text = json == null ? (string)raw : json.IsString ? (string)json : json.ToJson();
            if (text.StartsWith("@") || text.StartsWith("res:"))
            {
                bool resource = text.StartsWith("res:");
                string body = text.Substring(resource ? 4 : 1);
                int colon = body.LastIndexOf(':');
                Type asked = colon < 0 ? type : FindType(body.Substring(colon + 1));
                string path = colon < 0 ? body : body.Substring(0, colon);
                return resource ? Resources.Load(path, asked) : reference(path, asked);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(object))
            {
                return raw;
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static object ConvertArray(JsonData json, Type type, Func<string, Type, object> reference)
        {
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                float[] v = new float[4] { 0f, 0f, 0f, 1f };
                for (int i = 0; i < json.Count; i++)
                {
                    v[i] = (float)(double)ConvertValue(json[i], typeof(double), reference);
                }
                if (type == typeof(Color))
                {
                    return new Color(v[0], v[1], v[2], v[3]);
                }
                return type == typeof(Vector2) ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v[2]);
            }
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            foreach (JsonData item in json)
            {
                list.Add(ConvertValue(item, element, reference));
            }
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            return list;
        }
    }
}

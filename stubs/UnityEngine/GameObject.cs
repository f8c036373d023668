// Stand-in for the engine's GameObject: a named node holding components, active or not,
// in the scene or part of a loaded prefab asset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool m_ActiveSelf = true;
        /// <summary>True for a prefab asset (and a copy being built): never active, no lifecycle.</summary>
        internal bool asset;

        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            transform.Attach(null);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return m_ActiveSelf && !asset && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        internal void SetActiveSilently(bool value)
        {
            m_ActiveSelf = value;
        }

        public void SetActive(bool value)
        {
            if (value != m_ActiveSelf)
            {
                ChangeHierarchy(transform, () => m_ActiveSelf = value);
            }
        }

        /// <summary>
        /// Any string compares here, while Unity reports an error when the tag is not defined.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in Engine.Roots())
                {
                    if (root.name == rootName && root.activeInHierarchy)
                    {
                        Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
                        if (t != null && t.gameObject.activeInHierarchy)
                        {
                            return t.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject go in Engine.AllObjects())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>Calls the method of that name on every behaviour here, with value if it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !c.destroyed)
                {
                    mb.Send(methodName, value);
                }
            }
        }

        /// <summary>SendMessage to this object, then to each parent up to the root.</summary>
        public void SendMessageUpwards(string methodName)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                t.gameObject.SendMessage(methodName);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy)
            {
                mb.Activate();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
        }

        public T[] GetComponents<T>()
        {
            return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
        }

        /// <summary>The first T on this object or a parent.</summary>
        public T GetComponentInParent<T>()
        {
            // This walk also searches inactive objects. Unity's GetComponentInParent without
            // includeInactive returns only components on active objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.Subtree(this))
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Runs a change to the hierarchy under root (activation, parenting, leaving the asset state)
        /// and calls Awake/OnEnable or OnDisable on each object whose activeInHierarchy changed.
        /// </summary>
        internal static void ChangeHierarchy(Transform root, Action change)
        {
            List<GameObject> subtree = Engine.Subtree(root.gameObject);
            bool[] before = subtree.ConvertAll(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < subtree.Count; i++)
            {
                bool now = subtree[i].activeInHierarchy;
                if (now == before[i])
                {
                    continue;
                }
                foreach (Component c in subtree[i].components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || c.destroyed)
                    {
                        continue;
                    }
                    if (now)
                    {
                        mb.Activate();
                    }
                    else
                    {
                        mb.Deactivate();
                    }
                }
            }
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            List<GameObject> subtree = Engine.Subtree(this);
            foreach (GameObject go in subtree)
            {
                bool active = go.activeInHierarchy;
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        mb.Remove(active);
                    }
                }
            }
            transform.Detach();
            foreach (GameObject go in subtree)
            {
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                go.destroyed = true;
            }
        }
    }
}

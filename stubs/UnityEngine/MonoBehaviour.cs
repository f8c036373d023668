// Stand-in for the engine's MonoBehaviour: the lifecycle messages (called by name, private or
// not, as the engine does), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs lifecycle messages, coroutines and Invoke by reflection: a message is looked up by name
    /// with no parameters, walking from the most derived class up, and each lookup, a miss
    /// included, is cached by type and name. An exception thrown inside a message is logged and
    /// swallowed, and pending Invoke and coroutine work advances only when RunInvokes and
    /// RunCoroutines are called.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        internal bool awoken;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<InvokeItem> invokes = new List<InvokeItem>();

        internal class InvokeItem
        {
            public string method;
            public float time;
            public float rate;
        }

        /// <summary>The method of that name with no parameters, searched from the most derived class up.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (!s_Methods.TryGetValue(key, out found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Methods[key] = found;
            }
            return found;
        }

        /// <summary>Calls a message of this behaviour by name if it has one.</summary>
        internal object Send(string message)
        {
            MethodInfo m = FindMethod(GetType(), message);
            return m == null ? null : Call(m, null);
        }

        /// <summary>Calls the method of that name taking value, or taking nothing.</summary>
        internal void Send(string message, object value)
        {
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name == message && (count == 0 || (count == 1 && value != null)))
                    {
                        Call(m, count == 0 ? null : new object[] { value });
                        return;
                    }
                }
            }
        }

        private object Call(MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (m_Enabled && gameObject.activeInHierarchy && !destroyed)
            {
                Send("OnEnable");
            }
        }

        internal void Deactivate()
        {
            coroutines.Clear();
            if (m_Enabled)
            {
                Send("OnDisable");
            }
        }

        internal void EnabledChanged()
        {
            Send(m_Enabled ? "OnEnable" : "OnDisable");
        }

        /// <summary>Destruction: OnDisable if it was active and enabled, then OnDestroy if it woke.</summary>
        internal void Remove(bool wasActive)
        {
            coroutines.Clear();
            invokes.Clear();
            if (wasActive && m_Enabled)
            {
                Send("OnDisable");
            }
            if (awoken)
            {
                Send("OnDestroy");
            }
        }

        internal void RunStart()
        {
            started = true;
            if (Send("Start") is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            // The engine refuses, with an error, to start a coroutine on an inactive GameObject;
            // this stub starts it regardless and runs its first step at once.
            c.Step();
            if (!c.done)
            {
                coroutines.Add(c);
            }
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            coroutines.RemoveAll(c => c.routine == routine);
        }

        /// <summary>Resumes the coroutines whose wait is over; atEndOfFrame picks WaitForEndOfFrame ones.</summary>
        internal void RunCoroutines(bool atEndOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!destroyed && coroutines.Contains(c) && c.Ready(atEndOfFrame))
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new InvokeItem { method = methodName, time = Time.time + time, rate = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new InvokeItem { method = methodName, time = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Exists(i => i.method == methodName);
        }

        internal void RunInvokes()
        {
            foreach (InvokeItem item in invokes.ToArray())
            {
                if (destroyed || !invokes.Contains(item) || item.time > Time.time)
                {
                    continue;
                }
                if (item.rate < 0f)
                {
                    invokes.Remove(item);
                }
                else
                {
                    item.time += Math.Max(item.rate, 1e-4f);
                }
                Send(item.method);
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}

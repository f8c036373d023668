// Stand-in for the engine's Animator: it keeps its parameters and plays no clips. A clip's
// animation events are listed in events: when the bool parameter is set true, the function is
// sent (to this object and its parents) time seconds later, as the clip's event would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class AnimatorEvent
    {
        public string parameter;
        public float time;
        public string function;
    }

    /// <summary>A MonoBehaviour here only so that the frame loop updates it.</summary>
    public class Animator : MonoBehaviour
    {
        public List<AnimatorEvent> events = new List<AnimatorEvent>();
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        private readonly List<KeyValuePair<float, string>> m_Due = new List<KeyValuePair<float, string>>();

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
            if (value)
            {
                foreach (AnimatorEvent e in events.FindAll(e => e.parameter == name))
                {
                    m_Due.Add(new KeyValuePair<float, string>(Time.time + e.time, e.function));
                }
            }
        }

        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }

        void Update()
        {
            foreach (KeyValuePair<float, string> due in m_Due.FindAll(d => d.Key <= Time.time))
            {
                m_Due.Remove(due);
                gameObject.SendMessageUpwards(due.Value);
            }
        }
    }
}

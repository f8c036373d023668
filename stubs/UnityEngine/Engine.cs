// Stand-in for the engine's player loop: the scene's root objects and one call that runs one
// frame (Start, Update, coroutines, Invoke, LateUpdate, end of frame, destruction).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> s_Destroy = new List<KeyValuePair<Object, float>>();

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
            {
                s_Roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        /// <summary>The scene's root objects, in the order they came into the scene.</summary>
        public static List<GameObject> Roots()
        {
            return new List<GameObject>(s_Roots);
        }

        /// <summary>go and every object under it, parents first.</summary>
        internal static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject> { go };
            for (int i = 0; i < list.Count; i++)
            {
                foreach (Transform child in list[i].transform.children)
                {
                    list.Add(child.gameObject);
                }
            }
            return list;
        }

        internal static List<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in s_Roots)
            {
                all.AddRange(Subtree(root));
            }
            return all;
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects())
            {
                if (go.activeInHierarchy)
                {
                    list.AddRange(go.GetComponents<MonoBehaviour>());
                }
            }
            return list;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>Runs one frame that lasts deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime = 1f / 30f)
        {
            // Time advances by the fixed deltaTime passed in (one thirtieth of a second by
            // default), not by measured real time as in Unity, so a run of frames always gives the
            // same timings.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            List<MonoBehaviour> behaviours = ActiveBehaviours();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.RunStart();
                }
            }
            Each(behaviours, mb => mb.Send("Update"));
            foreach (MonoBehaviour mb in ActiveBehaviours())
            {
                mb.RunCoroutines(false);
                mb.RunInvokes();
            }
            Each(behaviours, mb => mb.Send("LateUpdate"));
            foreach (MonoBehaviour mb in ActiveBehaviours())
            {
                mb.RunCoroutines(true);
            }
            // Objects destroyed from OnDestroy go in the same frame.
            List<KeyValuePair<Object, float>> due;
            while ((due = s_Destroy.FindAll(item => item.Value <= Time.time)).Count > 0)
            {
                foreach (KeyValuePair<Object, float> item in due)
                {
                    s_Destroy.Remove(item);
                    item.Key.DestroyNow();
                }
            }
        }

        private static void Each(List<MonoBehaviour> behaviours, System.Action<MonoBehaviour> call)
        {
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    call(mb);
                }
            }
        }

        /// <summary>Destroys every object in the scene at once (a host starting over, as a test does).</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots())
            {
                root.DestroyNow();
            }
            s_Destroy.Clear();
        }
    }
}

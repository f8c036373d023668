// Stand-in for the engine's Animation: a holder that remembers the clip it was told to play
// and logs each play; clips are not timed, so the last one plays on.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private string m_Playing;

        public bool isPlaying
        {
            get { return m_Playing != null; }
        }

        public bool IsPlaying(string name)
        {
            return m_Playing == name;
        }

        public bool Play(string animation)
        {
            m_Playing = animation;
            Debug.Log("[animation] " + name + " plays " + animation);
            return true;
        }

        public void CrossFade(string animation, float fadeLength)
        {
            m_Playing = animation;
            Debug.Log("[animation] " + name + " cross-fades to " + animation + " in " + fadeLength + "s");
        }
    }

    public class Texture : Object
    {
    }
}

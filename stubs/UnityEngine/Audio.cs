// Stand-in for the engine's audio: clips and sources are plain holders; playing is logged.
namespace UnityEngine
{
    /// <summary>A clip placeholder; its file's text, if any, is its length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length;
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom,
    }

    public enum AudioSourceCurveType
    {
        CustomRolloff,
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool loop;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public float volume = 1f;
        public float spatialBlend;
        public AudioRolloffMode rolloffMode;
        public AnimationCurve customRolloff;

        /// <summary>
        /// The curve type is ignored, so every curve goes to customRolloff, whereas Unity sets the
        /// curve that the type names.
        /// </summary>
        public void SetCustomCurve(AudioSourceCurveType type, AnimationCurve curve)
        {
            customRolloff = curve;
        }

        /// <summary>
        /// Only logs here, whereas Unity starts playing the clip.
        /// </summary>
        public void Play()
        {
            Debug.Log("[audio] " + (clip == null ? "no clip" : clip.name) + " plays at volume " + volume);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Debug.Log("[audio] " + (clip == null ? "no clip" : clip.name) + " plays at " + position + " volume " + volume);
        }
    }
}

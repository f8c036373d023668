/*
 * Plays one-shot sound effects from clips under Resources/Sound and caches each loaded clip by
 * path. playSound creates a temporary GameObject with an AudioSource plus an AutoDestroy whose
 * lifetime is the clip length, so the object removes itself after playback; playButton uses
 * PlayClipAtPoint instead. Both do nothing when SoundManager reports sound off.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : Singleton<AudioManager>
{
    /// <summary>
    /// Keys include the Sound/ prefix. A name that fails to load is stored as null, so
    /// Resources.Load is never retried for it.
    /// </summary>
    Dictionary<string, AudioClip> m_soundList = new Dictionary<string, AudioClip>();

    /// <summary>
    /// 2D圖專用 播放聲音
    /// </summary>
    /// <param name="sound"></param>
    /// <param name="player"></param>
    /// <param name="volume"></param>
    public void playSound(string sound, Transform player, float volume = 0.5f)
    {
		sound = "Sound/" + sound;
        checkSound(sound);

        {
            if (Singleton<SoundManager>.Instance.getSound() && player != null && Singleton<GameValues>.Instance.player != null)
            {
                // Sounds more than 10 units from the local player are dropped, which matches
                // maxDistance below. Sources that have no player event, or whose type is not
                // Type_Player, play at half volume: 0.5 becomes 0.25.
                if (Vector3.Distance(player.localPosition, Singleton<GameValues>.Instance.player.transform.localPosition) > 10)
                {
                    return;
                }

                if (PlayerEvent.GetPlayerEventOfTransform(player, "AudioManager.playSound 17", true) == null || PlayerEvent.GetPlayerEventOfTransform(player, "AudioManager.playSound 17 _2", false).playerType != EPlayerType.Type_Player)
                {
                    volume *= 0.5f;
                }

                GameObject obj = new GameObject();
                obj.name = sound;
                // destroyTime is set before the component's Start runs, so the object lives
                // exactly as long as the clip.
                AutoDestroy autoD = obj.AddComponent<AutoDestroy>();
                autoD.destroyTime = m_soundList[sound].length;
                AudioSource source = obj.AddComponent<AudioSource>();
                source.transform.position = player.localPosition;
                source.clip = m_soundList[sound];
                source.playOnAwake = true;
                source.loop = false;
                source.minDistance = 0;
                source.maxDistance = 10;
                source.volume = volume;
                source.spatialBlend = 0;
                source.rolloffMode = AudioRolloffMode.Custom;
                source.SetCustomCurve(AudioSourceCurveType.CustomRolloff, new AnimationCurve(new Keyframe(0.0f, 1.0f, 0.0f, -0.5f), new Keyframe(1.7f, 0.5f, -0.2f, -0.15f), new Keyframe(10, 0.0f, 0, 0)));
                source.Play();

            }
        }
    }
    private void checkSound(string sound)
    {
        if (!m_soundList.ContainsKey(sound))
        {
            AudioClip clip = Resources.Load(sound) as AudioClip;
            m_soundList.Add(sound, clip);
        }
    }

    public void playButton()
    {
        if (Singleton<SoundManager>.Instance.getSound())
        {
            string sound = "Sound/button";
            checkSound(sound);
            AudioSource.PlayClipAtPoint(m_soundList[sound], Vector3.zero, 1f);
        }
    }
}

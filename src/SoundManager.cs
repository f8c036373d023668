using UnityEngine;

/// <summary>声音开关 保存在 PlayerPrefs 中, 默认打开</summary>
public class SoundManager : Singleton<SoundManager>
{
    public bool getSound()
    {
        return PlayerPrefs.GetInt("Sound", 1) == 1;
    }
}

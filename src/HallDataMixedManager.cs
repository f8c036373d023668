/*
 * Lazily created holder that reads and writes the skin JSON under the PlayerPrefs key HALL_skin.
 */
using UnityEngine;

/// <summary>读写大厅数据中的各项</summary>
public class HallDataMixedManager
{
    private static HallDataMixedManager instance;

    public static HallDataMixedManager GetInstance()
    {
        if (instance == null)
        {
            instance = new HallDataMixedManager();
        }
        return instance;
    }

    public string GetSkin()
    {
        // Returns an empty string when nothing has been saved or after the key is deleted.
        return PlayerPrefs.GetString("HALL_skin", string.Empty);
    }

    public void SetSkin(string json)
    {
        // Overwrites the whole saved value every time.
        PlayerPrefs.SetString("HALL_skin", json);
    }
}

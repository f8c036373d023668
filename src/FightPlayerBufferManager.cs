/*
 * Reads a JSON list of FightPlayerBuffer entries stored in PlayerPrefs under a given key, through
 * a lazily created instance. A missing or empty value gives a new empty list, and the JSON parser
 * is not called.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>读取保存在 PlayerPrefs 中的玩家显示信息</summary>
public class FightPlayerBufferManager
{
    private static FightPlayerBufferManager instance = null;

    public static FightPlayerBufferManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new FightPlayerBufferManager();
            }
            return instance;
        }
    }

    /// <summary>key 下保存的列表, 没有时为空列表</summary>
    public List<FightPlayerBuffer> LoadBuffer(string key)
    {
        string json = PlayerPrefs.GetString(key, string.Empty);
        return json.Length == 0 ? new List<FightPlayerBuffer>() : JsonMapper.ToObject<List<FightPlayerBuffer>>(json);
    }
}

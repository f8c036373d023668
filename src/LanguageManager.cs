/*
 * Lazily loads a text table for the device's system language from Resources/Language on the first
 * lookup, then answers tid lookups from that dictionary.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 多语言: 按系统语言读取 Resources/Language 下的文本表 (tid: 文本)
/// </summary>
public class LanguageManager : Singleton<LanguageManager>
{
    /// <summary>
    /// Stays null until the first lookup and is never reloaded, even if the system language
    /// changes.
    /// </summary>
    private Dictionary<string, string> texts;

    public SystemLanguage getLanguageType()
    {
        return Application.systemLanguage;
    }

    /// <summary>tid 对应的文本, 没有时为空字符串</summary>
    public string getLanguageByTID(string tid)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string>();
            // The path uses the SystemLanguage name, for example Language/ChineseSimplified.
            TextAsset table = Resources.Load<TextAsset>("Language/" + getLanguageType());
            // A missing table leaves an empty dictionary, so every lookup returns an empty string
            // and the load is not tried again.
            if (table != null)
            {
                texts = JsonMapper.ToObject<Dictionary<string, string>>(table.text);
            }
        }
        string text;
        return texts.TryGetValue(tid, out text) ? text : string.Empty;
    }

    /// <summary>文本中的 \n 换成换行</summary>
    public string getLanguageByTIDWithLine(string tid)
    {
        // Replaces the two characters backslash and n with a real line break.
        return getLanguageByTID(tid).Replace("\\n", "\n");
    }
}

/*
 * Reads key=value lines from text, logs each pair and returns how many pairs it found.
 */
using UnityEngine;

/// <summary>CDN 上的文本配置: 每行 key=value</summary>
public class GzConfigManager
{
    /// <summary>检查并打印文本中的配置, 返回配置的条数</summary>
    public static int Check(string text)
    {
        int count = 0;
        // Null text is treated as empty, which gives a count of 0.
        foreach (string line in (text ?? string.Empty).Split('\n'))
        {
            string[] pair = line.Trim().Split('=');
            // Lines with no '=' or with more than one are skipped. For example, "a=b=c" splits
            // into three parts and is not counted.
            if (pair.Length == 2)
            {
                Debug.Log("cdn 配置 " + pair[0] + " = " + pair[1]);
                count++;
            }
        }
        return count;
    }
}

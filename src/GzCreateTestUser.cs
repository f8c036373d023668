/*
 * Keeps a test user number in PlayerPrefs that can be stepped up or down and read back as a name
 * such as test_3.
 */
using UnityEngine;

/// <summary>测试用户: 保存在 PlayerPrefs 中的测试用户序号</summary>
public class GzCreateTestUser
{
    private const string KEY = "TEST_USER_ID";

    public static void setTestUserIDNext()
    {
        // A missing key reads as 0, so the first call stores 1.
        PlayerPrefs.SetInt(KEY, PlayerPrefs.GetInt(KEY, 0) + 1);
    }

    /// <summary>最小为 0</summary>
    public static void SetTestUserIDFront()
    {
        // Example: a stored 0 stays 0 rather than becoming -1.
        PlayerPrefs.SetInt(KEY, System.Math.Max(0, PlayerPrefs.GetInt(KEY, 0) - 1));
    }

    public static string getTestUserIDOfString()
    {
        // Reads the default 0 when nothing is saved, giving "test_0".
        return "test_" + PlayerPrefs.GetInt(KEY, 0);
    }
}

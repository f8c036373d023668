/*
 * Two string fields for JSON read and write tests, logged by printMessage.
 */
using UnityEngine;

/// <summary>json 读写测试</summary>
public class TestJsonItem
{
    public string a;
    public string gzname;

    public void printMessage()
    {
        Debug.Log("TestJsonItem a=" + a + " gzname=" + gzname);
    }
}

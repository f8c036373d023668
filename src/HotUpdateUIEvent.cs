/*
 * Hides the hot update panel by finding it by name.
 */
using UnityEngine;

/// <summary>热更新界面的事件</summary>
public class HotUpdateUIEvent
{
    /// <summary>热更新界面的名字 (UI Root 下)</summary>
    public const string PANEL_NAME = "HotUpdatePanel";

    /// <summary>隐藏热更新界面</summary>
    public static void hideAll()
    {
        // GameObject.Find only finds active objects, so a panel that is already hidden is skipped.
        GameObject panel = GameObject.Find(PANEL_NAME);
        if (panel != null)
        {
            panel.SetActive(false);
        }
    }
}

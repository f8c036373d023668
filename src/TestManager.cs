/*
 * Passes log lines to a test panel that it builds under its own GameObject on first use and then
 * reuses.
 */
using UnityEngine;

/// <summary>测试日志: 显示在测试面板 (UIPanels/TestPanel) 上</summary>
public class TestManager : Singleton<TestManager>
{
    private TestPanelManager panel;

    public void showLog(string log)
    {
        // Also true after the panel is destroyed, so a new panel is built on the next log.
        if (panel == null)
        {
            panel = NGUITools.AddChild(gameObject, Resources.Load<GameObject>("UIPanels/TestPanel")).GetComponent<TestPanelManager>();
        }
        panel.Log(log);
    }
}

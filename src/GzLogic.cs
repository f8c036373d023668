/*
 * Holds static startup and diagnostic helpers. Both start paths hide the hot-update UI, run the
 * data manager's Start2 and then read the release version from Lua; they differ only in the
 * hot-update-finished flag they set. The stack-trace helpers turn the current call stack into
 * shortened text and send it, with the name of the top UI panel, as a tracking event.
 */
using UnityEngine;

public class GzLogic {

    /// <summary>不网络GM的启动类方法</summary>
    public static void StartGame()
    {
        HotUpdateSta.IsHotUpdateOver = true;
        HotUpdateUIEvent.hideAll();
        UserDataManager_Start();
        PublicHotOverToDoLogic();
    }

	/// <summary>
    /// 热更新失败逻辑
    /// </summary>
    public static void StartGameOfUpdateFail()
    {
        HotUpdateSta.IsHotUpdateOver = false;
        HotUpdateUIEvent.hideAll();
        UserDataManager_Start();
        PublicHotOverToDoLogic();
    }

    public static void PublicHotOverToDoLogic()
    {
        SetCurReleaseVer();
    }

    /// <summary>初始化当前版本号</summary>
    public static void SetCurReleaseVer()
    {
        try
        {
            // Takes the first value returned by the Lua call and parses it as an int; any failure,
            // such as no value or non-numeric text, is logged and leaves NetConfig.releaseVer as
            // it was.
            NetConfig.releaseVer = int.Parse(LuaFramework.Util.CallMethod("InitDataProtocalManager", "GetReleaseVer")[0].ToString());
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            Debug.LogError("可能是因为无网的状态 不执行lua逻辑 所以 这里就会出现异常");
        }
    }

    /// <summary>
    /// UserData_Manager的Start方法
    /// </summary>
    public static void UserDataManager_Start()
    {
        // Needs an active object named Data with a DataManager; if either is missing, a
        // NullReferenceException is thrown.
        GameObject.Find("Data").GetComponent<DataManager>().Start2();
    }

    /// <summary>
    /// 获取当前堆栈信息，过滤无关信息
    /// </summary>
    public static void GetStackTraceModelNameLogic()
    {
        GameObject cur = UIManager.GetStackTopObj();
        // With no panel on the UI stack, the message reports NONE.
        string canNameStr = "NONE";
        if (cur != null)
        {
            canNameStr = cur.name;
        }
        string msg = GetStackTraceModelName() + "面板为：" + canNameStr;
        //======热云 报告异常点====================== 
        GzTK.TKEventOfValue("TKE_AD_ERROR_STACK_TRACE", msg);
    }

    /// <summary>
    /// 获取当前堆栈信息，过滤无关信息
    /// </summary>
    public static string GetStackTraceModelName()
    {
        System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
        string stackText = st.ToString();
        if (Debugger.ifLog)
        {
            Debug.LogError("过滤前的堆栈信息：" + stackText);
        }
        string[] FilterKey = new string[] { "GetStackTraceModelName", "setShowADOfUI" };
        string[] FilterKeyForLua = new string[] { "LuaInterface", "CallMethod", "CallFunction", "Wrap" };
        bool LuaHasReplace = false;
        // Walks from the last line up, so RemoveAt never shifts a line not yet visited.
        System.Collections.Generic.List<string> stackList = new System.Collections.Generic.List<string>(stackText.Split('\n'));
        for (int i = stackList.Count - 1; i >= 0; i--)
        {
            string item = stackList[i];
            bool result = false;
            foreach (var filterItem in FilterKey)
            {
                // Lines from this helper or from setShowADOfUI are dropped.
                if (item.Contains(filterItem))
                {
                    stackList.RemoveAt(i);
                    result = true;
                    break;
                }
            }
            if (!result)
            {
                foreach (var filterItem in FilterKeyForLua)
                {
                    //将Lua方法名替换成Lua
                    if (item.Contains(filterItem))
                    {
                        if (!LuaHasReplace)
                        {
                            stackList[i] = "at Lua";
                            LuaHasReplace = true;
                        }
                        else
                        {
                            stackList.RemoveAt(i);
                        }
                        break;
                    }
                }
            }
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Empty);
        foreach (var stackInfo in stackList)
        {
            // Rejoins the lines with newlines, so the text ends with one.
            sb.Append(stackInfo).Append("\n");
        }
        if (Debugger.ifLog)
        {
            Debug.LogError("最终的堆栈信息：" + sb.ToString());
        }
        return sb.ToString();
    }
    
}

/*
 * Static panel stack. CreateUI and CreateUIOfLua load a prefab from Resources/UIPanels by name,
 * add it under the GameObject named UIRoot and push it. PopUI destroys the top panel and notifies
 * the UI_Pop_Listener components of the panel now on top. GetUI and GetStackTopObj read the stack
 * while skipping entries whose objects were destroyed elsewhere. The loading helpers toggle the
 * Loading and Collider children of one lazily created loading panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理: 界面预设放在 Resources/UIPanels 下, 打开时加到 UI Root 下并压栈
/// </summary>
public class UIManager
{
    public const string UI_ROOT = "UIRoot";
    public const string PANEL_PATH = "UIPanels/";
    public const string LOADING_PANEL = "LoadingPanel";

    /// <summary>每个 UIType 的预设名</summary>
    private static readonly Dictionary<UIType, string> prefabNames = new Dictionary<UIType, string>
    {
        { UIType.UI_Start, "LoginPanel" },
        { UIType.UI_ChooseHeroPanel, "ChooseHeroPanel" },
        { UIType.UI_ActivityEggPanel, "ViewEggActivityPanel" },
        { UIType.UI_ChooseSkinPanel, "ChooseSkinPanel" },
        { UIType.UI_DiamondStore, "DiamondStorePanel" },
        { UIType.UI_GlodCoinStore, "GlodCoinStorePanel" },
        { UIType.UI_DoubleDenierPanel, "DoubleDenierPanel" },
        { UIType.UI_FirstCharge, "FirstChargePanel" },
        { UIType.UI_FreeAd, "FreeAdPanel" },
        { UIType.UI_NianShouPanel, "NianShouPanel" },
        { UIType.UI_QualifyingSeasonSettlement, "QualifyingSeasonSettlementPanel" },
        { UIType.UI_TeamSelectTips, "TeamSelectTipsPanel" },
        { UIType.UI_TimeActivityPanel, "TimeActivityPanel" },
    };

    private static readonly List<UIClass> stack = new List<UIClass>();
    private static GameObject loading;

    public static GameObject Root
    {
        // Searched again on every read; null when no active object named UIRoot exists.
        get { return GameObject.Find(UI_ROOT); }
    }

    public static UIClass CreateUI(UIType type)
    {
        // A UIType missing from prefabNames throws KeyNotFoundException here.
        UIClass ui = Open(prefabNames[type]);
        if (ui != null)
        {
            ui.type = type;
        }
        return ui;
    }

    /// <summary>打开 Lua 界面 (按预设名)</summary>
    public static UIClass CreateUIOfLua(string name)
    {
        return Open(name);
    }

    private static UIClass Open(string name)
    {
        GameObject prefab = Resources.Load<GameObject>(PANEL_PATH + name);
        // A missing prefab logs an error, returns null and pushes nothing.
        if (prefab == null)
        {
            Debug.LogError("界面预设不存在: " + name);
            return null;
        }
        UIClass ui = new UIClass();
        ui.name = name;
        ui.obj = NGUITools.AddChild(Root, prefab);
        stack.Add(ui);
        return ui;
    }

    /// <summary>关闭栈顶界面, 通知新的栈顶界面</summary>
    public static void PopUI()
    {
        if (stack.Count == 0)
        {
            return;
        }
        UIClass top = stack[stack.Count - 1];
        // Removed before the deferred Destroy takes effect, so GetStackTopObj below already sees
        // the panel underneath.
        stack.RemoveAt(stack.Count - 1);
        Object.Destroy(top.obj);
        // GetStackTopObj also drops destroyed entries, so the listeners notified belong to the
        // topmost live panel.
        GameObject cur = GetStackTopObj();
        if (cur != null)
        {
            foreach (UI_Pop_Listener listener in cur.GetComponents<UI_Pop_Listener>())
            {
                listener.popUIOfShowThis();
            }
        }
    }

    public static void PopAll()
    {
        // Unlike PopUI, no listener is notified here.
        foreach (UIClass ui in stack)
        {
            Object.Destroy(ui.obj);
        }
        stack.Clear();
    }

    /// <summary>栈中该类型的界面, 没有为 null</summary>
    public static GameObject GetUI(UIType type)
    {
        // Matches by prefab name, so it also finds a panel opened through CreateUIOfLua under that
        // name; the last match is the topmost.
        UIClass ui = stack.FindLast(u => u.name == prefabNames[type] && u.obj != null);
        return ui == null ? null : ui.obj;
    }

    public static GameObject GetStackTopObj()
    {
        // Prunes entries whose objects Unity reports destroyed, which changes the stack as a side
        // effect of reading it.
        stack.RemoveAll(u => u.obj == null);
        return stack.Count == 0 ? null : stack[stack.Count - 1].obj;
    }

    /// <summary>显示或隐藏加载提示; withCollider 时同时挡住点击</summary>
    public static void showLoading(bool isShow = true, bool withCollider = false)
    {
        if (loading == null)
        {
            loading = NGUITools.AddChild(Root, Resources.Load<GameObject>(PANEL_PATH + LOADING_PANEL));
        }
        // The loading panel itself always stays active; its Loading and Collider children decide
        // what shows.
        loading.SetActive(true);
        loading.transform.Find("Loading").gameObject.SetActive(isShow);
        // The collider is on only when both isShow and withCollider are true.
        loading.transform.Find("Collider").gameObject.SetActive(isShow && withCollider);
    }

    public static void hideLoading()
    {
        // Hides both the spinner and the collider.
        showLoading(false);
    }

    /// <summary>只挡住点击, 不显示加载提示</summary>
    public static void showCollider()
    {
        // Ensures the loading panel exists and the spinner is hidden before the collider is
        // switched on.
        showLoading(false);
        loading.transform.Find("Collider").gameObject.SetActive(true);
    }

    /// <summary>置灰</summary>
    public static void SetSpriteGray(UISprite sprite)
    {
        // Sets RGB to a fixed 0.5 whatever the earlier colour was, keeping only alpha.
        sprite.color = new Color(0.5f, 0.5f, 0.5f, sprite.color.a);
    }
}

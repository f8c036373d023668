/*
 * For the object's lifetime, each UICamera press down becomes an eEventOnTouch event that carries
 * the pressed object. Start2 loads and syncs user data, sets up ads for both channels, prepares
 * hero skin data, then opens the start UI.
 */
using UnityEngine;

/// <summary>
/// 场景中 Data 对象上的数据管理器
/// 热更新结束后由 GzLogic 调用 Start2: 读取用户数据, 打开开始界面; 把触摸转成 eEventOnTouch 事件
/// </summary>
public class DataManager : MonoBehaviour
{
    void Awake()
    {
        UICamera.onPress += onTouch;
    }

    void OnDestroy()
    {
        // onPress is static, so unsubscribing here stops it from calling this manager after it is
        // destroyed.
        UICamera.onPress -= onTouch;
    }

    /// <summary>每次按下都发出 eEventOnTouch</summary>
    void onTouch(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventOnTouch, go);
        }
    }

    public void Start2()
    {
        Singleton<UserDataManager>.Instance.loadConfig();
        Singleton<UserDataManager>.Instance.syncUserData();
        AdsUtils.initADByChannel(Singleton<AdsManager>.Instance.curVideoChannel);
        AdsUtils.initADByChannel(Singleton<AdsManager>.Instance.curInsertChannel);
        Singleton<HeroSkinManager>.Instance.initData();
        UIManager.CreateUI(UIType.UI_Start);
    }
}

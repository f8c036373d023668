using UnityEngine;

/// <summary>
/// 场景中 Data 对象上的数据管理器
/// 热更新结束后由 GzLogic 调用 Start2: 读取用户数据, 打开开始界面
/// </summary>
public class DataManager : MonoBehaviour
{
    public void Start2()
    {
        Singleton<UserDataManager>.Instance.loadConfig();
        UIManager.CreateUI(UIType.UI_Start);
    }
}

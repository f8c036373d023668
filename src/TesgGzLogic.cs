using UnityEngine;

/// <summary>
/// 说明： 此类包含了很多测试的变量
/// 可以方便在编辑器下拖动一些参数
/// 用于实际操作的便捷行
/// 
/// 逻辑： 请自行查看运行逻辑 写死可能不一定使用 
/// 
/// </summary>
public class TesgGzLogic : MonoBehaviour
{
    /// <summary>用于初始化UserDataManager对象</summary>
    public bool initUserDataManager;


    void Start()
    {

    }

    void Update()
    {
        // This one-shot inspector flag lets DataManager start be triggered by hand in the editor.
        if (initUserDataManager)
        {
            initUserDataManager = false;
            GzLogic.UserDataManager_Start();
        }
    }
}

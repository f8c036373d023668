using UnityEngine;

/// <summary>战斗中的全局值</summary>
public class GameValues : Singleton<GameValues>
{
    /// <summary>联网战斗中</summary>
    public bool OnNet;
    /// <summary>本地玩家</summary>
    public GameObject player;
    /// <summary>SDK 回调</summary>
    public DeviceListener deviceListener = new DeviceListener();
}

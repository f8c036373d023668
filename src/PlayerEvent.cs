using UnityEngine;

/// <summary>角色身上的事件组件</summary>
public class PlayerEvent : MonoBehaviour
{
    public EPlayerType playerType;

    /// <summary>
    /// 角色的 PlayerEvent; 没有时为 null, canBeNull 为 false 时上报错误 (from 为调用处)
    /// </summary>
    public static PlayerEvent GetPlayerEventOfTransform(Transform player, string from, bool canBeNull)
    {
        PlayerEvent playerEvent = player.GetComponent<PlayerEvent>();
        if (playerEvent == null && !canBeNull)
        {
            GzTK.TKEventOfValue(GzTkConstant.ERROR_KEY_NULL_PLAYER_EVENT, from);
        }
        return playerEvent;
    }
}

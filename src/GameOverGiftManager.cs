/// <summary>结算奖励</summary>
public class GameOverGiftManager : Singleton<GameOverGiftManager>
{
    /// <summary>今天的金币奖励是否到了上限</summary>
    public void requestIfOverLimit(System.Action<bool> callback)
    {
        // Answers at once through the callback: true when today's total has reached RewardMax, for
        // example 500 of 500.
        callback(Singleton<BattleManager>.Instance.TodayTotalReward >= Singleton<BattleManager>.Instance.RewardMax);
    }
}

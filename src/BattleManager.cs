/// <summary>战斗奖励</summary>
public class BattleManager : Singleton<BattleManager>
{
    /// <summary>每日金币奖励上限</summary>
    public int RewardMax = 500;
    /// <summary>今天已得的金币奖励</summary>
    public int TodayTotalReward;
    /// <summary>本局的金币奖励</summary>
    public int Reward;

    /// <summary>测试: 上报一局 5v5 的结果</summary>
    public void testUploadBattleResult()
    {
        // Sends both counters as one text value, for example "reward=20 today=140".
        GzTK.TKEventOfValue("TKE_5V5_BATTLE_RESULT", "reward=" + Reward + " today=" + TodayTotalReward);
    }

    /// <summary>清掉本局奖励</summary>
    public void resetReward()
    {
        // Only this round's reward is cleared. TodayTotalReward keeps its value, so the daily cap
        // check still sees it.
        Reward = 0;
    }
}

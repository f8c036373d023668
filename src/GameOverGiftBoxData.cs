/// <summary>
/// Plain public-field classes hold server payloads for three results: the game-over gift box, the
/// battle royale end-of-game reward and the in-game coin earning limits. Each wrapper extends
/// ServerDataBaseContent and carries its payload in a field named data.
/// </summary>
public class GameOverGiftBoxData : ServerDataBaseContent
{
    public GiftBoxData data;
}


public class GiftBoxData
{
    public int coin;//产出金币量
    public int coinLimit;//金币日上限
    public int coinRewardNum;//金币基础量
    public int diamond;//产出钻石量
    public int diamondLimit;//钻石日上限
    public int diamondRewardNum;//钻石基础量
    public int coinTotal;//当前获取到的金币总数
    public int diamondTotal;//当前获取到的钻石总数
    public int id;
    public long created;
    public long modified;
    public int reward;
    public int userId;
    public int watchNum;//当前看广告数(为了计算额外奖励及展示奖励框使用)
    public int boxTime;//广告时间
}

public class BattleRoyaleOverGiftData : ServerDataBaseContent
{
    public BattleRoyaleGiftData data;
}

public class BattleRoyaleGiftData
{
    public int isHave;//是否产出额外奖励
    /// <summary>
    /// These two amount fields start as string.Empty, so reading the amount text before it is
    /// assigned gives an empty string, not null.
    /// </summary>
    public string changeValue = string.Empty; //额外奖励的数量
    public int gold;//消耗的金币数量（cost）
    public string finalValue = string.Empty;//最终奖励数量
    public string session;
    public int changeScore;//实际额外奖励
    public int scoreLimit;//日总值
    public int finalScore;
    public int activityId;
    public int petId;
    public int petPower;
    public int foodFlag;//宠物活捉标记
}

public class GameOverLimitData : ServerDataBaseContent 
{
    public GameLimitData data;
}

public class GameLimitData 
{
    public int coinLimit; // 游戏金币ADD收益上限
    public int coinDayNum; // 增加游戏金币ADD收益次数上限
    public bool upperLimit; // 游戏金币ADD收益是否已达上限 false-未达上限 true-已达上限
}

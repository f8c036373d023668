/*
 * Shapes of the ranked-match server replies. Each *Base type extends ServerDataBaseContent and
 * carries its payload in a data field. The create, start-match and cancel-match replies share
 * TeamData.
 */
namespace QualifyingNetConfig
{
    /// <summary>赛季奖励</summary>
    public class SeasonRewardBase : ServerDataBaseContent
    {
        public SeasonRewardData data;
    }

    public class SeasonRewardData
    {
        public int seasonId;
        public int score;
        public string rewardValue;
    }

    /// <summary>队伍: id, 状态 (0 空闲 1 匹配中 2 匹配成功), 积分</summary>
    public class TeamData
    {
        public int teamId;
        /// <summary>
        /// Compared as a plain int; the values used are the ones listed in the class summary.
        /// </summary>
        public int state;
        public int score;
    }

    public class CreateTeamBase : ServerDataBaseContent
    {
        public TeamData data;
    }

    public class StartMatchTeamBase : ServerDataBaseContent
    {
        public TeamData data;
    }

    public class CancelMatchTeamBase : ServerDataBaseContent
    {
        public TeamData data;
    }

    /// <summary>结算</summary>
    public class QualifyingSettlementBase : ServerDataBaseContent
    {
        public QualifyingSettlementData data;
    }

    public class QualifyingSettlementData
    {
        public int isWin;
        public int score;
        public int changeScore;
        public int petId;
        public int petPower;
        /// <summary>1 时有食物奖励</summary>
        public int foodFlag;
        public string changeValue;
        public string finalValue;
    }
}

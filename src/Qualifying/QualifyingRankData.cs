namespace Qualifying
{
    /// <summary>段位: 大段 segment (0 起) 和其中的小段 index (1 起)</summary>
    public class QualifyingRankData
    {
        public int segment;
        public int index;
        /// <summary>积分</summary>
        public int score;
    }
}

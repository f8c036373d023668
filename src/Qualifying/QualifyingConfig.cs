/*
 * Maps a segment number, counted from 0, to its icon name, language id, progress bar colour and
 * Chinese name. QualifyingDataManager uses INDEX_COUNT, SCORE_PER_INDEX and the length of
 * segmentChinese to turn a score into a segment.
 */
using UnityEngine;

namespace Qualifying
{
    /// <summary>
    /// 段位配置: 每个大段 3 个小段, 每小段 SCORE_PER_INDEX 分; 最高段不再分大段
    /// </summary>
    public class QualifyingConfig
    {
        public const int INDEX_COUNT = 3;
        public const int SCORE_PER_INDEX = 100;
        public static readonly string[] segmentChinese = { "青铜", "白银", "黄金", "铂金", "钻石", "王者" };
        /// <summary>
        /// One colour per entry of segmentChinese, in the same order, so both arrays accept
        /// segments 0 to 5.
        /// </summary>
        private static readonly Color[] barColors =
        {
            new Color(0.8f, 0.5f, 0.2f), new Color(0.75f, 0.75f, 0.75f), new Color(1f, 0.84f, 0f),
            new Color(0.4f, 0.9f, 0.9f), new Color(0.6f, 0.8f, 1f), new Color(1f, 0.3f, 0.3f),
        };

        public static string GetSegmentIconName(int segment)
        {
            // For example, segment 2 gives "segment_2".
            return "segment_" + segment;
        }

        /// <summary>段位名在语言表中的 id</summary>
        public static string GetSegmentTid(int segment)
        {
            return "qualifying_segment_" + segment;
        }

        public static Color GetSorceProgressBarColor(int segment)
        {
            // A segment outside 0 to 5 throws IndexOutOfRangeException here and in
            // getSegmentChinese.
            return barColors[segment];
        }

        public static string getSegmentChinese(int segment)
        {
            return segmentChinese[segment];
        }
    }
}

/*
 * Holds ranked-match state for the current team. It turns a score into segment, sub-index and
 * progress within the sub-index, using the limits in QualifyingConfig.
 */
using UnityEngine;

namespace Qualifying
{
    /// <summary>排位赛数据</summary>
    public class QualifyingDataManager : Singleton<QualifyingDataManager>
    {
        public int TeamId;
        public QualifyingClientStatus CurClientStatus = QualifyingClientStatus.NONE;
        /// <summary>是否收到过轮询的返回</summary>
        public bool IsReceiveNet;

        /// <summary>保存最后一次轮询的请求</summary>
        public void SaveData(string json)
        {
            // Stored under one fixed PlayerPrefs key, so each call replaces the previous request.
            PlayerPrefs.SetString("QUALIFYING_POLLING_DATA", json);
        }

        /// <summary>积分所在的段位</summary>
        public QualifyingRankData GetSegment(int score)
        {
            int top = QualifyingConfig.segmentChinese.Length - 1;
            // Negative scores count as 0, so they land in segment 0, index 1.
            int level = System.Math.Max(0, score) / QualifyingConfig.SCORE_PER_INDEX;
            QualifyingRankData data = new QualifyingRankData();
            // Example: score 750 gives level 7, segment 2 and index 7 - 6 + 1 = 2. Score 2000
            // gives level 20, and 20 / 3 = 6 is capped to 5. Its index is then 20 - 15 + 1 = 6, so
            // in the top segment the index keeps growing past INDEX_COUNT.
            data.segment = System.Math.Min(level / QualifyingConfig.INDEX_COUNT, top);
            data.index = level - data.segment * QualifyingConfig.INDEX_COUNT + 1;
            data.score = score;
            return data;
        }

        /// <summary>积分在当前小段中的进度 0-1</summary>
        public float GetScoreRate(QualifyingRankData segment)
        {
            // Example: 750 % 100 = 50, giving 0.5; a negative score gives 0.
            return (float)(System.Math.Max(0, segment.score) % QualifyingConfig.SCORE_PER_INDEX) / QualifyingConfig.SCORE_PER_INDEX;
        }
    }
}

// Stand-in for the Infoc analytics SDK: each report is logged, nothing is sent.
using UnityEngine;

public class InfocUtils
{
    public enum DIAMOND_GET_TYPE
    {
        DIAMOND_GET_TYPE_VIDEO_REWARD_TOTAL_REWARD,
    }

    public static void reportAdsArchive(AdsManager.AD_SENCE scene, int action)
    {
        Debug.Log("[infoc] ads " + scene + " action " + action);
    }

    public static void ReportDiamondGet(DIAMOND_GET_TYPE type, int num, string from, string extra)
    {
        Debug.Log("[infoc] diamond " + type + " " + num);
    }
}

/*
 * Two network callbacks turn a JSON payload into an activity sync object, copy each listed
 * activity's score into the shared activity variable store, choose the current activity id and
 * open the double panel. The parsed result is kept in the static field weekData or doubleEgg for
 * later reads. Both handlers read popUI to decide whether the top UI is popped before the panel
 * opens.
 */
using UnityEngine;
using LitJson;

public class BufferManager {
    public const bool BUFFER_LOGIC = true;
    public static NewSyncActivityDataBase weekData = null;
    public static bool popUI = false;
    public static NewSyncActivityDataBase doubleEgg = null;
    public static void ClickWeekendActivityLogic(NetData netData)
    {
        // The loading indicator is hidden before any check, so it clears even when the payload is
        // null and nothing opens.
        UIManager.showLoading(false, true);

        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase netdata = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            // weekData is replaced before the data null check, so a response without data still
            // overwrites the previous value.
            weekData = netdata;
            if (netdata.data != null)
            {
                if (netdata.data.activityList != null)
                {
                    for (int i = 0; i < netdata.data.activityList.Length; i++)
                    {
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(netdata.data.activityList[i].activityId)
                            .score = netdata.data.activityList[i].score;
                    }
                }
            
                // The weekend path always selects activity id 1.
                ActivityConstant.CurChooseActivityId = 1;
                // When popUI is set, the top UI is popped before the panel is created.
                if (popUI)
                {
                    UIManager.PopUI();
                }
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
            }
        }
    }
    public static void OpenDoubleDenierLogic(NetData netData)
    {
        UIManager.showLoading(false, true);

        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase netdata = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            if (netdata.data != null)
            {
                // Unlike weekData, doubleEgg is replaced only when the response carries data.
                doubleEgg = netdata;
                if (netdata.data.activityList != null)
                {
                    for (int i = 0; i < netdata.data.activityList.Length; i++)
                    {
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(netdata.data.activityList[i].activityId)
                            .score = netdata.data.activityList[i].score;
                    }
                }
                // Takes the ActivityId of the first user activity item, so at least one item is
                // expected.
                ActivityConstant.CurChooseActivityId = Singleton<UserDataManager>.Instance.GetActivityVarItems()[0].ActivityId;

                if (popUI)
                {
                    UIManager.PopUI();
                }
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
            }
        }
    }
}

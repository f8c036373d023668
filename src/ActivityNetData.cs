/// <summary>活动数据 (HttpTaskType_Get_Activity_data)</summary>
public class NewSyncActivityDataBase : ServerDataBaseContent
{
    /// <summary>
    /// Payload of the activity-data reply. Its activityList holds one score per activity id.
    /// </summary>
    public NewSyncActivityData data;
}

public class NewSyncActivityData
{
    public ActivityScoreData[] activityList;
}

public class ActivityScoreData
{
    public int activityId;
    public int score;
}

/// <summary>年兽数据 (HttpTaskType_Get_Nian_Shou_Data)</summary>
public class SyncNianShouDataBase : ServerDataBaseContent
{
    /// <summary>
    /// Payload of the Nian Shou reply: one activity's id, its score and its isEnd flag.
    /// </summary>
    public NianShouData data;
}

public class NianShouData
{
    public int activityId;
    public int score;
    public bool isEnd;
}

using UnityEngine;

/// <summary>大厅数据: 保存在 PlayerPrefs 中, 键前加 HALL_</summary>
public class HallDataManager : Singleton<HallDataManager>
{
    public HallData data = new HallData();
}

public class HallData
{
    public bool hasKey(string key)
    {
        return PlayerPrefs.HasKey("HALL_" + key);
    }
}

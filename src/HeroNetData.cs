/// <summary>碎片合成皮肤 (HttpTaskType_Synthesis_Skin): data.code 1 成功</summary>
public class SynthesisSkinDataBase : ServerDataBaseContent
{
    /// <summary>
    /// The server result. data.code is 1 on success.
    /// </summary>
    public SynthesisSkinData data;
}

public class SynthesisSkinData
{
    public int code;
    public int skinId;
    /// <summary>
    /// Kept as text exactly as the server sends it.
    /// </summary>
    public string changeValue;
}

/// <summary>首充奖励的请求</summary>
public class FirstChargeRewardUpLoadData
{
    /// <summary>
    /// The user the first-charge reward is requested for.
    /// </summary>
    public int userId;
}

/// <summary>首充奖励 (HttpTaskType_FirstCharge)</summary>
public class FirstChargeRewardRecvContent : ServerDataBaseContent
{
    public FirstChargeRewardData data;
}

public class FirstChargeRewardData
{
    public int userId;
    /// <summary>
    /// Both values are kept as text from the server.
    /// </summary>
    public string rewardValue;
    public string finalValue;
}

/// <summary>喂宠物 (HttpTaskType_GivePet_Food)</summary>
public class GivePetFoodContent : ServerDataBaseContent
{
    public GivePetFoodData data;
}

public class GivePetFoodData
{
    public string changeValue;
    public string finalValue;
    /// <summary>
    /// This is a single PetPowerData object, so the JSON must hold one object here, not an array.
    /// </summary>
    public PetPowerData petList;
}

public class PetPowerData
{
    public int petId;
    /// <summary>
    /// The pet's power value after feeding.
    /// </summary>
    public int petPower;
}

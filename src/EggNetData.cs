/// <summary>扭蛋 (HttpTaskType_UseActivityEgg / UseActivityPetEgg)</summary>
public class OpenActivityEggDataBase : ServerDataBaseContent
{
    public OpenActivityEggData data;
}

public class OpenActivityEggData
{
    public int boxId;
    public int eggType;
    /// <summary>1 扭蛋币 2 广告 3 金币</summary>
    public int openType;
    /// <summary>广告或金币扭蛋剩下的次数</summary>
    public int lastNum;
    /// <summary>
    /// These four values stay as strings; this class does not parse them.
    /// </summary>
    public string changeValue;
    public string finalValue;
    public string rewardValue;
    public string exchangeValue;
}

/// <summary>买扭蛋币 (HttpTaskType_Buy_Shop): data.code 1 成功</summary>
public class BiuShopDataContent : ServerDataBaseContent
{
    public BiuShopData data;
}

public class BiuShopData
{
    /// <summary>
    /// Only code 1 is named as success; other values are not handled here.
    /// </summary>
    public int code;
    public string changeValue;
    public string finalValue;
}

/// <summary>看广告得钻石 (HttpTaskType_OperateDiamond)</summary>
public class DiamondOperate : ServerDataBaseContent
{
    public DiamondOperateData data;
}

public class DiamondOperateData
{
    public int diamond;
    /// <summary>
    /// The diamond amount and a_times count are kept exactly as the server sends them.
    /// </summary>
    public int a_times;
}

/// <summary>今天剩下的广告次数 (HttpTaskType_GetVedioCountDown)</summary>
public class VedioAdCountDown : ServerDataBaseContent
{
    public VedioAdCountDownData data;
}

public class VedioAdCountDownData
{
    /// <summary>
    /// The same a_times name as in the diamond reply, here the only field.
    /// </summary>
    public int a_times;
}

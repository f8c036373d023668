/// <summary>
/// 皮肤配置: 表中的一行 (Config/SkinConfig), 或 HeroSkinManager.getSkinItemConfig 按 id 建的对象;
/// 后者没有填的表中数据按 id 从表中读取
/// </summary>
public class SkinItemConfig
{
    public int id;
    public int heroId;
    public int skinNum;
    public int heroOriginX;
    public int heroOriginY;
    public int heroQ1X;
    public int heroQ1Y;
    public int heroQ2X;
    public int heroQ2Y;
    public int heroQ3X;
    public int heroQ3Y;
    public int skinOriginX;
    public int skinOriginY;
    public int skinQ1X;
    public int skinQ1Y;
    public int skinQ2X;
    public int skinQ2Y;
    public int skinQ3X;
    public int skinQ3Y;
    public bool imgTypeNormal;

    /// <summary>
    /// For each of these, null means "not set on this object". The matching property then reads the
    /// same field from the row with this id in ConditionManager's skin config list.
    /// </summary>
    private int? _skinId;
    private int? _hp;
    private string _skillIds;
    private int? _spriteType;
    private string _wuqi_icon;
    private int? _buy;
    private int? _skinIndex;

    /// <summary>表中没有的 id 用的空行</summary>
    private static readonly SkinItemConfig Empty = new SkinItemConfig { _skinId = 0, _hp = 0, _skillIds = "", _spriteType = 0, _wuqi_icon = "", _buy = 0, _skinIndex = 0 };

    private SkinItemConfig Row
    {
        get
        {
            // Searched on every property read, with no caching, so a row added or changed later is
            // seen at once.
            SkinItemConfig row = Singleton<ConditionManager>.Instance.getSkinConfigItem().Find(c => c.id == id);
            // When the row found is this object itself, Empty is used instead so the getter does
            // not call itself without end. For example, a table row with no skillIds reads ""
            // rather than recursing.
            return row == null || row == this ? Empty : row;
        }
    }

    /// <summary>皮肤图片编号</summary>
    public int skinId { get { return _skinId ?? Row.skinId; } set { _skinId = value; } }
    public int hp { get { return _hp ?? Row.hp; } set { _hp = value; } }
    /// <summary>技能 id, 用 ; 分隔</summary>
    public string skillIds { get { return _skillIds ?? Row.skillIds; } set { _skillIds = value; } }
    /// <summary>按哪个英雄的图片大小显示</summary>
    public int spriteType { get { return _spriteType ?? Row.spriteType; } set { _spriteType = value; } }
    /// <summary>武器图标, 没有为空</summary>
    public string wuqi_icon { get { return _wuqi_icon ?? Row.wuqi_icon; } set { _wuqi_icon = value; } }
    /// <summary>获取方式 (排序用)</summary>
    public int buy { get { return _buy ?? Row.buy; } set { _buy = value; } }
    /// <summary>同组内的排序</summary>
    public int skinIndex { get { return _skinIndex ?? Row.skinIndex; } set { _skinIndex = value; } }

    /// <summary>
    /// False for both null and "".
    /// </summary>
    public bool hasWiQiIcon()
    {
        return !string.IsNullOrEmpty(wuqi_icon);
    }
}

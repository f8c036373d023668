/// <summary>技能配置 (Resources/CSV/skill)</summary>
public class SkillData
{
    public int id;
    public string icon;
    /// <summary>语言表中 skill_content_des_ / skill_content_title_ 后面的 id</summary>
    public int ContentID;
}

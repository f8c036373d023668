/*
 * Loads the skill table into a dictionary keyed by int when the singleton component wakes.
 */
using System.Collections.Generic;

/// <summary>技能表 (Resources/CSV/skill)</summary>
public class SkillManager : Singleton<SkillManager>
{
    public Dictionary<int, SkillData> m_SkillList;

    void Awake()
    {
        // Awake runs inside the AddComponent call in Singleton.Instance, so the table is filled
        // before Instance returns.
        m_SkillList = LoadSkill.getSkillDictionary(LoadSkill.SKILL_PATH);
    }
}

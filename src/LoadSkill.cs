/*
 * Parses a skill CSV text asset into a dictionary keyed by skill id, and looks up already loaded
 * skills in SkillManager.m_SkillList.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>读取技能表: CSV 每行 id,icon,ContentID, 第一行为表头</summary>
public class LoadSkill
{
    public const string SKILL_PATH = "CSV/skill";

    public static Dictionary<int, SkillData> getSkillDictionary(string path)
    {
        Dictionary<int, SkillData> skills = new Dictionary<int, SkillData>();
        string[] lines = Resources.Load<TextAsset>(path).text.Split('\n');
        // Starts at 1 to skip the header row.
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cols = lines[i].Trim().Split(',');
            // Skips lines with fewer than three columns, such as an empty last line.
            if (cols.Length < 3)
            {
                continue;
            }
            SkillData skill = new SkillData();
            // int.Parse throws on a value that is not a number, which stops the whole load.
            skill.id = int.Parse(cols[0]);
            skill.icon = cols[1];
            skill.ContentID = int.Parse(cols[2]);
            // If an id is repeated, the later row replaces the earlier one.
            skills[skill.id] = skill;
        }
        return skills;
    }

    /// <summary>这个 id 的技能, 没有为 null</summary>
    public static SkillData GetCurSkillConfig(int id)
    {
        SkillData skill;
        return Singleton<SkillManager>.Instance.m_SkillList.TryGetValue(id, out skill) ? skill : null;
    }
}

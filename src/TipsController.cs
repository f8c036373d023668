/*
 * Fills in and sizes a tip popup for either a skill or a defeat message, and reports its end
 * through EventDispatcher. setSkill and setDefeated write localized text into the label and widen
 * the sprite to the label width plus padding. setSkill splits long text across a second label.
 * Each setter records its tip kind in type, which onFinish reads to choose the skill or defeat
 * event.
 */
using UnityEngine;

public class TipsController : MonoBehaviour {
	public UILabel label;
	public UILabel label1;
	public UISprite sprite;
	/// <summary>
	/// Kind of the current tip: 1 after setSkill and 2 after setDefeated. It starts at 0, which
	/// onFinish treats like a defeat.
	/// </summary>
	private int type;
	private float destroyTime = 5f;
	private float fadeOutTime = 0.5f;
    /// <summary>
    /// Horizontal padding added to the label width when the sprite is sized.
    /// </summary>
    private int addwidth = 220;
	// Use this for initialization
	void Start () {
	}

    public void setDefeated(string name1, string name2)
    {
        type = 2;
        // With no player present, the tip finishes at once and its label is given zero alpha, so
        // it stays invisible.
        if (!Singleton<GameValues>.Instance.player)
        {
            onFinish();
            label.color = new Color(0, 0, 0, 0);
        }
        else
        {
            // name1 is compared with the player's object name. A match shows "you defeated name2";
            // otherwise name2 is shown as the one who defeated the player, wrapped in a colour tag
            // that [-] closes.
            if (name1 == Singleton<GameValues>.Instance.player.transform.name)
            {
                label.text = Singleton<LanguageManager>.Instance.getLanguageByTID("you_defeat") + " [1abcf1]" + name2 + "[-]";
            }
            else
            {
                label.text = "[1abcf1]" + name2 + "[-] " + Singleton<LanguageManager>.Instance.getLanguageByTID("defeat_you");
            }
            sprite.width = label.width + addwidth;
        }
    }

    public void setSkill(int skillId)
    {
        bool isSkill = false;
        // Ids above 10000 mark isSkill and are reduced to the table key, e.g. 10005 becomes 5 with
        // isSkill true.
        if (skillId > 10000)
        {
            skillId = skillId - 10000;
            isSkill = true;
        }
        // An unknown id or a null entry returns before type is set, so the label and sprite keep
        // their previous state.
        if (!Singleton<SkillManager>.Instance.m_SkillList.ContainsKey(skillId))
            return;
        SkillData skillData =  Singleton<SkillManager>.Instance.m_SkillList[skillId];
        if (skillData == null)
            return;
        type = 1;
        int contentId = Singleton<SkillManager>.Instance.m_SkillList[skillId].ContentID;
        string content = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_" + contentId);
        // A missing description is only logged by its key; the empty text is still used below.
        if (content == string.Empty)
        {
            Singleton<TestManager>.Instance.showLog("skill_content_des_" + contentId);
        }
        label.text = content;
        // Text wider than 60% of GameConfigs.width is split by character count. With width 1000,
        // the limit is 600. A label 900 wide gives a ratio of 1.5, so a 30-character text keeps
        // its first 20 characters here and its last 10 go to label1.
        if (label.width > GameConfigs.width * 0.6f)
        {
            float lastPart = label.width / (GameConfigs.width * 0.6f);
            int firstCount = (int)(content.Length / lastPart);
            // label1 is replaced by the child named "Label", which must exist, and that child is
            // shown.
            label1 = this.transform.Find("Label").GetComponent<UILabel>();
            label1.gameObject.SetActive(true);
            string firstStr = content.Substring(0, firstCount);
            string lastStr = content.Substring(firstCount);
            if (isSkill)
            {
                // The Lua call returns an array whose first element is parsed as the chosen pet
                // id. An id of 0 leaves the label holding the plain content.
                int curpetId = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId")[0].ToString());
                if (curpetId != 0)
                {
                    int curpower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", curpetId)[0].ToString());
                    // A power of 0 replaces the description with the "power over" text.
                    if (curpower == 0)
                    {
                        label.text = "[1abcf1]" + Singleton<LanguageManager>.Instance.getLanguageByTID("power_over_skill_over");
                    }
                    else
                    {
                        label.text = "[1abcf1]" + Singleton<LanguageManager>.Instance.getLanguageByTID("pet_skill_show_title") + "[-]:" + firstStr;
                    }
                }
            }
            else
            {
                label.text = "[1abcf1]" + Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" + contentId) + "[-]:" + firstStr;
            }
            label1.text = lastStr;
            sprite.width = label.width + addwidth;
            // A fixed height of 59 makes room for the second line.
            sprite.height = 59;
        }
        else
        {
            if (isSkill)
            {
                int curpetId = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId")[0].ToString());
                if (curpetId != 0)
                {
                    int curpower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", curpetId)[0].ToString());
                    if (curpower == 0)
                    {
                        label.text = "[1abcf1]" + Singleton<LanguageManager>.Instance.getLanguageByTID("power_over_skill_over");
                    }
                    else 
                    {
                        label.text = "[1abcf1]" + Singleton<LanguageManager>.Instance.getLanguageByTID("pet_skill_show_title") + "[-]:" + content;
                    }
                }
            }
            else
            {
                label.text = "[1abcf1]" + Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" + contentId) + "[-]:" + content;
            }
            sprite.width = label.width + addwidth;
        }
    }

    public void onFinish() 
    {
        // Any type other than 1 sends the defeat event.
        if (type == 1)
        {
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventTipsSkill, null);
        }
        else
        {
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventTipsDefeat, null);
        }
    }

	// Update is called once per frame
	void Update () {

	}

}

/// <summary>
/// Holds one tip request. Its fields mirror the arguments of setSkill and setDefeated, and type
/// records the tip kind.
/// </summary>
public class TipData
{
    public TipType type;
    public int skillId;
    public string name1;
    public string name2;
    public GameObject obj;
}

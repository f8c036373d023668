/*
 * Checks the battle tip panel and two battle components. Each tip comes from a fresh instance of
 * the TipsController prefab, and the tests assert on its label text, colour, sprite size and the
 * event it raises. The remaining tests cover the monster skill plane's material and food that
 * touches a wall.
 */
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;
using Xunit;

public class BattleTipsTests : SceneTest
{
    private static TipsController Tips()
    {
        return ((GameObject)Object.Instantiate(Resources.Load<GameObject>("UIPanels/TipsController"))).GetComponent<TipsController>();
    }

    [Fact]
    public void LongSkillTextSplitsAcrossTwoLabelsWithTheTitle()
    {
        TipsController tips = Tips();
        // Skill 4's text is too long for one label. The main label holds the coloured title and
        // the start of the text, and the child "Label" is switched on for the rest. Joining the
        // two parts rebuilds the full language text, and the sprite is then 59 high.
        tips.setSkill(4);
        UILabel second = tips.transform.Find("Label").GetComponent<UILabel>();
        Assert.True(second.gameObject.activeSelf);
        Assert.StartsWith("[1abcf1]连射[-]:向前方连续", tips.label.text);
        string content = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_4");
        Assert.Equal(content, tips.label.text.Substring("[1abcf1]连射[-]:".Length) + second.text);
        Assert.Equal(59, tips.sprite.height);

        TipsController shortTip = Tips();
        // A short tip widens its sprite to the label width plus 220; an unknown id such as 99
        // leaves the previous text in place.
        shortTip.setSkill(1);
        Assert.Equal("[1abcf1]冲刺[-]:向前冲刺", shortTip.label.text);
        Assert.Equal(shortTip.label.width + 220, shortTip.sprite.width);
        shortTip.setSkill(99);
        Assert.Equal("[1abcf1]冲刺[-]:向前冲刺", shortTip.label.text);

        bool raised = false;
        EventDispatcher.EventHandler handler = data => raised = true;
        EventDispatcher.instance.AddEventListener(EventNameList.eEventTipsSkill, handler);
        shortTip.onFinish();
        // The handler is removed right after onFinish so it does not stay on the shared dispatcher
        // for later tests.
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventTipsSkill, handler);
        Assert.True(raised);
    }

    [Fact]
    public void PetSkillWithoutPowerShowsTheExhaustedText()
    {
        Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", 4002);
        try
        {
            TipsController tips = Tips();
            tips.setSkill(10002);
            Assert.Equal("[1abcf1]宠物技能[-]:挡住一次攻击", tips.label.text);
            Util.CallMethod("PetDataDicSystem", "SetCurPetPower", 4002, 0);
            tips.setSkill(10002);
            Assert.Equal("[1abcf1]宠物体力耗尽 技能失效", tips.label.text);
        }
        finally
        {
            // The pet set up through Lua is restored to power 20 and cleared in finally, so a
            // failed assert still leaves no pet behind for other tests.
            Util.CallMethod("PetDataDicSystem", "SetCurPetPower", 4002, 20);
            Util.CallMethod("PetDataDicSystem", "ClearPet");
        }
    }

    [Fact]
    public void DefeatTextFollowsTheLocalPlayer()
    {
        TipsController tips = Tips();
        // With no GameValues.player, the defeat text stays hidden at alpha 0. Once the player is
        // named "me", the wording depends on which side of the defeat that name is on.
        tips.setDefeated("me", "enemy");
        Assert.Equal(0f, tips.label.color.a);
        Singleton<GameValues>.Instance.player = new GameObject("me");
        tips.setDefeated("me", "enemy");
        Assert.Equal("你击败了 [1abcf1]enemy[-]", tips.label.text);
        tips.setDefeated("other", "enemy");
        Assert.Equal("[1abcf1]enemy[-] 击败了你", tips.label.text);
    }

    [Fact]
    public void MissingSkillTextIsLoggedOnTheTestPanel()
    {
        Singleton<TestManager>.Instance.showLog("skill_content_des_9");
        Assert.Equal("skill_content_des_9", Singleton<TestManager>.Instance.GetComponentInChildren<TestPanelManager>().label.text);
    }

    [Fact]
    public void SkillPlaneGetsTheIconOnItsOwnMaterial()
    {
        GameObject monster = new GameObject("monster");
        GameObject plane = new GameObject("skillplane");
        plane.transform.SetParent(monster.transform);
        MeshRenderer renderer = plane.AddComponent<MeshRenderer>();
        Material shared = new Material();
        renderer.sharedMaterial = shared;
        MonsterSkillController skill = monster.AddComponent<MonsterSkillController>();
        // renderer.material is expected to be a copy carrying the skill_fire icon, while the
        // shared material keeps no texture. After the monster is destroyed and one Tick passes,
        // the copy compares equal to null, so it is destroyed along with its owner.
        skill.setSkillID(3);
        Assert.Equal(3, skill.getSkillID());
        Assert.Equal("skill_fire", renderer.material.mainTexture.name);
        Assert.Null(shared.mainTexture);
        Material copy = renderer.material;
        Object.Destroy(monster);
        Tick();
        Assert.True(copy == null);
    }

    [Fact]
    public void FoodOnAWallIsRemovedOfflineAndStaysOnline()
    {
        GameObject wall = new GameObject("wall");
        wall.tag = "Wall";
        Collider wallCollider = wall.AddComponent<Collider>();
        GameObject food = new GameObject("food");
        FoodsController controller = food.AddComponent<FoodsController>();
        Singleton<FoodsManager>.Instance.foods[EFoodType.Exp] = new List<GameObject> { food };

        Singleton<GameValues>.Instance.OnNet = true;
        // Removal needs both the offline flag and a Wall-tagged collider. Online, the wall leaves
        // the food in place; offline, a floor leaves it too. Only offline plus wall destroys the
        // food and empties its FoodsManager list, and each check follows a Tick.
        food.SendMessage("OnTriggerEnter", wallCollider);
        Tick();
        Assert.True(food != null);

        Singleton<GameValues>.Instance.OnNet = false;
        food.SendMessage("OnTriggerEnter", new GameObject("floor").AddComponent<Collider>());
        Tick();
        Assert.True(food != null);
        food.SendMessage("OnTriggerEnter", wallCollider);
        Tick();
        Assert.True(food == null);
        Assert.Empty(Singleton<FoodsManager>.Instance.foods[EFoodType.Exp]);
    }
}

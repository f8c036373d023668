/*
 * Tests the hero-skin catalogue both from C# and from Lua, then the hero screen itself: choosing a
 * hero, building a skin from pieces won on the egg screen, feeding and choosing pets, and the
 * buttons that open other screens. A GameServer started in a field initialiser backs each test
 * instance, and Dispose stops it. Catalogue clears and re-initialises the HeroSkinManager
 * singleton, so each test sees config plus saved state. OpenScreen boots the host, waits for a
 * user id, rebuilds the catalogue and opens the hero screen from the start screen.
 */
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

public class HeroTests : SceneTest
{
    /// <summary>
    /// Field initialisers run before the constructor body, so the server already exists when the
    /// constructor reads its Url.
    /// </summary>
    private readonly GameServer.Server server = GameServer.Server.Start();

    public HeroTests()
    {
        NetConfig.HttpUrl = server.Url;
    }

    public override void Dispose()
    {
        server.Stop();
        base.Dispose();
    }

    private static HeroSkinManager Catalogue()
    {
        HeroSkinManager manager = Singleton<HeroSkinManager>.Instance;
        // clearData before initData forces a real rebuild. As the first test shows, calling
        // initData a second time on its own changes nothing.
        manager.clearData();
        manager.initData();
        return manager;
    }

    [Fact]
    public void CatalogueBuildsOnceFromConfigAndKeepsSavedOwnership()
    {
        HeroSkinManager manager = Catalogue();
        // The second initData must not add duplicates: the owned count stays at 4.
        Assert.Equal(4, manager.getHasHeros());
        manager.initData();
        Assert.Equal(4, manager.getHasHeros());
        Assert.True(manager.isHasSkin(101, 101));
        Assert.True(manager.getSkinSystem(102).isHasHero());
        Assert.False(manager.getSkinSystem(103).isHasHero());
        // Selecting a skin of an unowned hero returns false. Selecting an owned one returns true
        // and writes the skin id to UserDataManager.
        Assert.False(manager.setSelectHeroSkin(103, 103));
        Assert.True(manager.setSelectHeroSkin(102, 102));
        Assert.Equal(102, Singleton<UserDataManager>.Instance.getSkinId());
        // For a known hero, GetSpriteWDByHero returns a two-element int array; for an unknown one
        // it returns null.
        Assert.Equal(new[] { 269, 386 }, manager.GetSpriteWDByHero(101));
        Assert.Equal(6, HeroSkinManager.GetHeroOrigin(161));
        Assert.Equal(1, HeroSkinManager.GetHeroSta(161));
        Assert.Equal("英雄 4 个, 皮肤 4 个", manager.getMessage());

        SkinItemConfig config = manager.getSkinItemConfig(102);
        Assert.Equal(102, config.id);
        Assert.Equal(102, config.heroId);
        Assert.Equal("3", config.skillIds);
        Assert.True(config.hasWiQiIcon());

        // Unlocking skin 103 in user data and then rebuilding shows that ownership is read back
        // from saved data, not only kept in the manager.
        Singleton<UserDataManager>.Instance.setUnlockSkinId(103);
        manager.SetHeroSkinNew(103);
        manager = Catalogue();
        Assert.True(manager.isHasSkin(103, 103));
        Assert.Equal(500, manager.getSkinSystem(103).getSingleItemBySkinNum(103).showPrice.price);
    }

    [Fact]
    public void UnknownHeroesAndSkinsAreAbsent()
    {
        HeroSkinManager manager = Catalogue();
        // Unknown id 999 gives false or null everywhere, without throwing.
        Assert.False(manager.isHasHero(999));
        Assert.Null(manager.getSkinNexus(999));
        Assert.False(manager.isHasSkin(101, 999));
        Assert.False(manager.setSelectHeroSkin(999, 999));
        Assert.Null(manager.GetSpriteWDByHero(999));
        Assert.Null(manager.getSkinItemConfig(999));
        // HeroHasNum and HeroNoNum are counted separately from getHasHeros, which reported 4
        // above.
        Assert.Equal(0, manager.HeroHasNum());
        Assert.Equal(12, manager.HeroNoNum());
    }

    [Fact]
    public void LuaReachesTheCatalogueThroughItsWrap()
    {
        HeroSkinManager manager = Catalogue();
        // The script calls instance methods with colon syntax, plus a static method, a constant
        // and a property, all through the wrap. Lua numbers come back as doubles, hence 6.0 and
        // 0.0 in the expected values.
        Util.State.DoString("LuaTest = LuaTest or {} function LuaTest.Hero(m) return m:isHasHero(101), m:isHasHero(999), HeroSkinManager.GetHeroOrigin(161), HeroSkinManager.HERO_SKIN_STA_PIECE, m.CurSelectHero end", "test");
        Assert.Equal(new object[] { true, false, 6.0, 6.0, 0.0 }, Util.CallMethod("LuaTest", "Hero", manager));
    }

    private ChooseHeroPanel OpenScreen()
    {
        Host.Boot();
        // A nonzero UserId marks the sync as done. Catalogue then rebuilds so the screen reads
        // fresh state.
        TickUntil(() => Singleton<UserDataManager>.Instance.UserId != 0);
        Catalogue();
        Tick();
        UICamera.Tap(UIManager.GetUI(UIType.UI_Start).transform.Find("HeroBtn").gameObject);
        Tick(10);
        return UIManager.GetUI(UIType.UI_ChooseHeroPanel).GetComponent<ChooseHeroPanel>();
    }

    private static string Text(ChooseHeroPanel panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void HeroScreenSelectsAndConfirmsAHero()
    {
        // Saving SkinId 101 before boot makes the screen open on hero 101.
        PlayerPrefs.SetInt("SkinId", 101);
        ChooseHeroPanel panel = OpenScreen();
        Assert.Equal(3, panel.allHeroHead.Count);
        Assert.Equal("军刀猫", Text(panel, "HeroName"));
        Assert.Equal("向前冲刺", Text(panel, "SkillDes/info1"));
        Assert.True(panel.transform.Find("selected_icon").gameObject.activeSelf);

        // Tapping hero 102 updates the name, skin sprite and skill icon. SureButton then confirms:
        // it writes the skin id, makes this head lastSelectedHead and clears the first head's
        // border.
        HeroHead tera = panel.allHeroHead.Find(h => h.heroSkinItem.hero_id == 102);
        UICamera.Tap(tera.gameObject);
        Assert.Equal("泰拉", Text(panel, "HeroName"));
        Assert.Equal("char_102", panel.transform.Find("HeroSkin").GetComponent<UISprite>().spriteName);
        Assert.Equal("weapon_1", panel.transform.Find("skillAndHp/skillicon1").GetComponent<UISprite>().spriteName);
        Assert.True(panel.transform.Find("SureButton").gameObject.activeSelf);
        UICamera.Tap(panel.transform.Find("SureButton").gameObject);
        Assert.Equal(102, Singleton<UserDataManager>.Instance.getSkinId());
        Assert.Same(tera, panel.lastSelectedHead);
        Assert.False(panel.allHeroHead[0].selectedBorder.activeSelf);

        // A rebuild during a rebuild, then a rebuild that shows a given skin at once.
        panel.RefreshHeadData();
        // Two frames is short enough for the second RefreshHeadData to start while the first
        // rebuild is still running. The count after ten frames shows that no heads were
        // duplicated.
        Tick(2);
        panel.RefreshHeadData();
        Tick(10);
        Assert.Equal(3, panel.allHeroHead.Count);
        // RefreshUI(101) keeps three heads and makes hero 101's head the last clicked.
        panel.RefreshUI(101);
        Assert.Equal(3, panel.allHeroHead.Count);
        Assert.Equal("军刀猫", Text(panel, "HeroName"));
        Assert.Same(panel.allHeroHead.Find(h => h.heroSkinItem.hero_id == 101), panel.lastClickedHead);
    }

    [Fact]
    public void PiecesShowProgressUntilEnoughThenBuildTheSkin()
    {
        ChooseHeroPanel panel = OpenScreen();
        UICamera.Tap(panel.allHeroHead.Find(h => h.heroSkinItem.hero_id == 161).gameObject);
        // Hero 161 starts with 5 of 10 pieces, shown with NGUI colour codes, and the composite
        // button is hidden.
        Assert.Equal("[b12c08]5[04285d]/10", Text(panel, "Piece/pictureLabel"));
        Assert.False(panel.transform.Find("CompositeButton").gameObject.activeSelf);

        // Pieces come from the egg screen's draws: ten tokens for 100 diamonds, one ten-draw.
        UICamera.Tap(panel.transform.Find("ToGetButton").gameObject);
        Transform egg = UIManager.GetUI(UIType.UI_ActivityEggPanel).transform;
        Tick();
        UICamera.Tap(egg.Find("AllGo/buttons/TenEggBtn").gameObject);
        UICamera.Tap(egg.Find("AllGo/buyEggNumsPanel/Bg/back/buyBtn").gameObject);
        // Waits for at least 10 of prop 2161, since the draw may give more than the 5 missing. The
        // 150 frames let the reward play before closing.
        TickUntil(() => Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(2161) >= 10);
        Tick(150);
        UICamera.Tap(egg.Find("AllGo/CloseBtn").gameObject);

        // Closing the egg panel does not restore the hero screen, so it is opened again and a
        // fresh ChooseHeroPanel is fetched.
        UICamera.Tap(UIManager.GetUI(UIType.UI_Start).transform.Find("HeroBtn").gameObject);
        Tick(10);
        panel = UIManager.GetUI(UIType.UI_ChooseHeroPanel).GetComponent<ChooseHeroPanel>();
        UICamera.Tap(panel.allHeroHead.Find(h => h.heroSkinItem.hero_id == 161).gameObject);
        Assert.False(panel.transform.Find("ToGetButton").gameObject.activeSelf);
        // The count is read before composing. Composing spends exactly ten (for example, 12 held
        // leaves 2), marks the skin new and shows the success tip.
        int pieces = Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(2161);
        UICamera.Tap(panel.transform.Find("CompositeButton").gameObject);
        TickUntil(() => Singleton<HeroSkinManager>.Instance.isHasSkin(161, 161));
        Assert.Equal(pieces - 10, Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(2161));
        Assert.True(Singleton<HeroSkinManager>.Instance.getSkinSystem(161)._new);
        Assert.Equal("合成成功", UIManager.Root.transform.Find("TipsPanel(Clone)/Label").GetComponent<UILabel>().text);
    }

    [Fact]
    public void HoldingTheFeedButtonRaisesTheBarAndSendsOneRequest()
    {
        // The finally block clears the pet so later tests do not inherit it.
        try
        {
            // Ten lost battles have brought the pet to 10 power, on the server as on the client.
            for (int i = 0; i < 10; i++)
            {
                server.Answer("305", "{\"petId\":4001}");
            }
            // The client is given the same pet at power 10 through Lua. With a maximum of 20, the
            // bar starts at 0.5.
            Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", 4001);
            Util.CallMethod("PetDataDicSystem", "SetCurPetPower", 4001, 10);
            ChooseHeroPanel panel = OpenScreen();
            UIProgressBar bar = panel.transform.Find("petSetting/petPowerProgressGo/petPowerBg").GetComponent<UIProgressBar>();
            Assert.Equal(0.5f, bar.value);
            Assert.NotNull(panel.transform.Find("petSetting/petGo/model"));
            GameObject feed = panel.transform.Find("petSetting/petPowerProgressGo/giveFoodBtn").gameObject;
            // Holding the button for 30 frames raises the bar locally, before anything is sent.
            UICamera.Press(feed, true);
            Tick(30);
            Assert.True(bar.value > 0.5f);
            UICamera.Press(feed, false);
            feed.SendMessage("OnClick");
            TickUntil(() => Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700) < 10);
            // Exactly one key=222 URL means holding did not send a request per step. Its decoded
            // content carries num 3, which takes food 700 from 10 to 7 and power from 10 to 16 of
            // 20.
            Assert.Single(Singleton<NetManager>.Instance.m_dicHttpUrls.Values, url => url.Contains("key=222"));
            Assert.Contains("\"num\":3", System.Uri.UnescapeDataString(Singleton<NetManager>.Instance.m_dicHttpUrls.Values.First(url => url.Contains("key=222"))));
            Assert.Equal(7, Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700));
            Assert.Equal("16/20", Text(panel, "petSetting/petPowerProgressGo/petPowerBg/progressLb"));
        }
        finally
        {
            Util.CallMethod("PetDataDicSystem", "ClearPet");
        }
    }

    [Fact]
    public void PetChooserShowsTheUnlockedPetsAndTheChosenOneComesBack()
    {
        // Only pets 4002 and 4005 are unlocked, so only their entries are active, and no model
        // shows until one is chosen.
        Util.CallMethod("PetDataDicSystem", "UnLockPet", 4002);
        Util.CallMethod("PetDataDicSystem", "UnLockPet", 4005);
        ChooseHeroPanel panel = OpenScreen();
        UICamera.Tap(panel.choosePetBtn);
        Transform chooser = UIManager.GetStackTopObj().transform;
        Assert.Equal("ChoosePetPanel(Clone)", chooser.name);
        Assert.True(chooser.Find("pets/4002").gameObject.activeSelf);
        Assert.True(chooser.Find("pets/4005").gameObject.activeSelf);
        Assert.False(chooser.Find("pets/4013").gameObject.activeSelf);
        Assert.Null(panel.transform.Find("petSetting/petGo/model"));

        // Choosing 4005 moves the selected mark from 4002.
        UICamera.Tap(chooser.Find("pets/4005").gameObject);
        Assert.True(chooser.Find("pets/4005/selected").gameObject.activeSelf);
        Assert.False(chooser.Find("pets/4002/selected").gameObject.activeSelf);
        UICamera.Tap(chooser.Find("CloseBtn").gameObject);
        Tick();
        // Unity's overloaded == reports a destroyed object as null, so this confirms the chooser
        // was destroyed on close. The hero screen is back on top and shows pet 4005's model.
        Assert.True(chooser == null);
        Assert.Same(panel.gameObject, UIManager.GetStackTopObj());
        Assert.Equal(4005, UnityLuaTools.getIntValueOfLua("PetDataDicSystem", "GetCurChoosePetId"));
        Assert.NotNull(panel.transform.Find("petSetting/petGo/model"));
        Util.CallMethod("PetDataDicSystem", "ClearPet");
    }

    [Fact]
    public void HeroScreenButtonsOpenTheirScreens()
    {
        ChooseHeroPanel panel = OpenScreen();
        // The shop records the hero screen as its origin, and the hero screen is removed.
        UICamera.Tap(panel.transform.Find("heroShopBtn").gameObject);
        ChooseSkinPanelManager shop = UIManager.GetUI(UIType.UI_ChooseSkinPanel).GetComponent<ChooseSkinPanelManager>();
        Assert.Equal(UIType.UI_ChooseHeroPanel, shop.fromUI);
        Assert.Null(UIManager.GetUI(UIType.UI_ChooseHeroPanel));

        // Each button removes the hero screen, so a new one is created and given ten frames before
        // the next button is tested.
        panel = UIManager.CreateUI(UIType.UI_ChooseHeroPanel).obj.GetComponent<ChooseHeroPanel>();
        Tick(10);
        // SendMessage calls the handler by name, as the button's click would.
        panel.gameObject.SendMessage("onClickFirstChargeBtn", panel.gameObject);
        TickUntil(() => UIManager.GetUI(UIType.UI_FirstCharge) != null);
        Assert.Equal("402:60", UIManager.GetUI(UIType.UI_FirstCharge).GetComponent<UIFirstChargePanel>().rewardLabel.text);
        // Opening the first-charge screen leaves the diamond balance at 100.
        Assert.Equal(100, Singleton<UserDataManager>.Instance.DiamondNum);

        panel = UIManager.CreateUI(UIType.UI_ChooseHeroPanel).obj.GetComponent<ChooseHeroPanel>();
        Tick(10);
        panel.OnNianShouClick(null);
        TickUntil(() => UIManager.GetUI(UIType.UI_NianShouPanel) != null);
        Assert.Equal("0", UIManager.GetUI(UIType.UI_NianShouPanel).GetComponent<NianShouActivityPanel>().scoreLabel.text);

        panel = UIManager.CreateUI(UIType.UI_ChooseHeroPanel).obj.GetComponent<ChooseHeroPanel>();
        Tick(10);
        // Even with BufferManager.doubleEgg cleared, the click still reaches the double-denier
        // screen on activity 1, and nothing throws.
        BufferManager.doubleEgg = null;
        panel.OnDoubleDenierClick(null);
        TickUntil(() => UIManager.GetUI(UIType.UI_DoubleDenierPanel) != null);
        Assert.Equal(1, ActivityConstant.CurChooseActivityId);
        Assert.DoesNotContain("Exception", Log);
    }
}

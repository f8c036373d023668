/*
 * Drives the lucky wheel panel with a fixed Lua random result and checks where it stops, the
 * reward it grants and the card it shows for hero pieces and skins. The Spin helper loads a fresh
 * wheel, forces Lua's next draw, taps Spin and ticks until the reward button appears. Both tests
 * then assert on the wheel and its child objects.
 */
using LuaFramework;
using UnityEngine;
using Xunit;

public class RotaryTests : SceneTest
{
    private RotaryCtrl wheel;

    /// <summary>Loads the wheel and makes Lua's next draw land on slot.</summary>
    private void Spin(int slot)
    {
        // One tick after instantiating lets the panel's Lua side start before the button is
        // tapped.
        wheel = ((GameObject)Object.Instantiate(Resources.Load<GameObject>("UIPanels/RotaryPanel"))).GetComponent<RotaryCtrl>();
        Tick();
        // math.random is saved in a Lua global and replaced by a function that always returns the
        // slot, so the spin's outcome is fixed.
        Util.State.DoString("LuaTestRandom = math.random math.random = function() return " + slot + " end", "test");
        try
        {
            UICamera.Tap(wheel.transform.Find("RotaryContainer/SpinBtn").gameObject);
        }
        finally
        {
            // The finally block restores math.random even if the tap throws, so later Lua code
            // draws normally.
            Util.State.DoString("math.random = LuaTestRandom", "test");
        }
        // Waiting is capped at 200 ticks so a wheel that never stops fails the assertions instead
        // of hanging the test.
        for (int i = 0; i < 200 && !wheel.transform.Find("RotaryContainer/Btn_Reward").gameObject.activeSelf; i++)
        {
            Tick();
        }
    }

    [Fact]
    public void WheelSpinsSlowsAndStopsOnTheWonSlotWithShiningLights()
    {
        Singleton<UserDataManager>.Instance.CoinNum = 50;
        // Slot 4 grants prop 401 with amount 200, and the wheel must rest at z = 225 degrees
        // (written as 360 minus 135).
        Spin(4);
        Assert.Equal(new object[] { 401.0, 200.0 }, Util.CallMethod("RotaryPanel", "getCurPropData"));
        Assert.Equal(360f - 135f, wheel.goRotary.transform.localEulerAngles.z, 2);
        Assert.True(wheel.goConfirmEffect.activeSelf);
        Transform dot = wheel.goYellowDot.transform.Find("dot3");
        Assert.True(dot.GetComponent<TweenAlpha>().enabled);
        Assert.False(dot.GetComponent<TweenColor>().enabled);
        // The rotation tween is removed one tick after the wheel stops.
        Tick();
        Assert.Null(wheel.goRotary.GetComponent<TweenRotation>());

        // Coins count up from 50 by the won 200 over 40 ticks, to 250 both on the label and in
        // UserDataManager. The effect object is then hidden.
        Assert.Equal("50", wheel.gold_label.text);
        Assert.True(wheel.transform.Find("thiseffectGo").gameObject.activeSelf);
        Tick(40);
        Assert.Equal("250", wheel.gold_label.text);
        Assert.Equal(250, Singleton<UserDataManager>.Instance.CoinNum);
        Assert.False(wheel.transform.Find("thiseffectGo").gameObject.activeSelf);
    }

    [Fact]
    public void PiecesAndSkinsShowTheirCard()
    {
        // Slot 3 shows the hero card from the heroHead atlas with the egg activity button, and the
        // card hides itself within 40 ticks.
        Spin(3);
        Transform card = wheel.transform.Find("getHeroEffecrPanel");
        UISprite sprite = card.Find("heroSp").GetComponent<UISprite>();
        Assert.True(card.gameObject.activeSelf);
        Assert.Equal("hero_161", sprite.spriteName);
        Assert.Equal("heroHead", sprite.atlas.name);
        Assert.True(card.Find("eggActivityBtn").gameObject.activeSelf);
        Tick(40);
        Assert.False(card.gameObject.activeSelf);

        // The first wheel is destroyed and a tick passes before the next spin, so Find on the new
        // wheel cannot reach the old card.
        Object.Destroy(wheel.gameObject);
        Tick();
        // Slot 5 shows the same card with the playerSkins atlas, a width of 202 and the skin
        // marker.
        Spin(5);
        card = wheel.transform.Find("getHeroEffecrPanel");
        Assert.Equal("playerSkins", card.Find("heroSp").GetComponent<UISprite>().atlas.name);
        Assert.Equal("char_161", card.Find("heroSp").GetComponent<UISprite>().spriteName);
        Assert.Equal(202, card.Find("heroSp").GetComponent<UISprite>().width);
        Assert.True(card.Find("skin").gameObject.activeSelf);
    }
}

/*
 * Checks the Lua bridge: the JsonObject and GzTkConstant wraps, errors raised by those wraps, and
 * text, singletons and arrays passing between Lua and C#. It also covers atlas sprite lookups, the
 * PetDataDicSystem module read through UnityLuaTools, and the debug panel's Lua buttons. In
 * Script, Build encodes three values and returns the JSON string, the object and a constant. Fail
 * runs a code string under pcall with a fresh JsonObject as its argument, so a wrap error comes
 * back as false plus a message instead of throwing.
 */
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests : SceneTest
{
    /// <summary>
    /// Every DoString replaces the LuaTest table, so no test depends on another having run.
    /// </summary>
    private const string Script = @"
LuaTest = {}
function LuaTest.Build()
  local json = JsonObject.New()
  json:encode('key', GzTkConstant.AD_ERROR_MONITOR)
  json:encode('ok', true)
  json:encode('n', 3)
  return json:getJsonString(), json, GzTkConstant.NOT_BOUND
end
function LuaTest.Fail(code)
  local json = JsonObject.New()
  return pcall(load(code), json)
end
";

    [Fact]
    public void LuaReadsConstantsAndBuildsJsonThroughTheWraps()
    {
        Util.State.DoString(Script, "LuaTest");
        object[] results = Util.CallMethod("LuaTest", "Build");
        // Lua's 3 is encoded as a double, hence 3.0. NOT_BOUND arrives in C# as null.
        Assert.Equal("{\"key\":\"AD_ERROR_MONITOR\",\"ok\":true,\"n\":3.0}", results[0]);
        // The object returned to C# is the very one Lua encoded into, so its string matches.
        Assert.Equal(results[0], ((JsonObject)results[1]).getJsonString());
        Assert.Null(results[2]);
    }

    [Fact]
    public void WrapErrorsComeBackAsLuaErrors()
    {
        Util.State.DoString(Script, "LuaTest");
        // A colon call counts the receiver, so getJsonString(1) is reported as taking 2 arguments.
        object[] wrongCount = Util.CallMethod("LuaTest", "Fail", "local json = ...; return json:getJsonString(1)");
        Assert.Equal(false, wrongCount[0]);
        Assert.Contains("no overload for method takes '2' arguments", (string)wrongCount[1]);
        object[] badValue = Util.CallMethod("LuaTest", "Fail", "local json = ...; json:encode('k', nil)");
        Assert.Contains("invalid arguments to method: JsonObject.encode", (string)badValue[1]);
        object[] badCtor = Util.CallMethod("LuaTest", "Fail", "return JsonObject.New(1, 2)");
        Assert.Contains("invalid arguments to ctor method: JsonObject.New", (string)badCtor[1]);
        object[] readOnly = Util.CallMethod("LuaTest", "Fail", "GzTkConstant.AD_ERROR_MONITOR = 'x'");
        Assert.Contains("read-only", (string)readOnly[1]);
        // Called straight from C#, the same constructor error throws a LuaException instead of
        // returning false, and so does calling a function that does not exist.
        LuaException thrown = Assert.Throws<LuaException>(() => Util.CallMethod("JsonObject", "New", 1, 2));
        Assert.Contains("invalid arguments to ctor method: JsonObject.New", thrown.Message);
        Assert.Throws<LuaException>(() => Util.CallMethod("LuaTest", "Missing"));
    }

    [Fact]
    public void TextSingletonsAndArraysCrossTheBridge()
    {
        // Booting fills HeroSkinManager so that GetSpriteWDByHero(101) returns an array.
        Host.Boot();
        Util.State.DoString(@"
LuaTest = {}
function LuaTest.Cross()
  local json = JsonObject.New()
  json:encode('t', '中文')
  local wd = HeroSkinManager.Instance:GetSpriteWDByHero(101)
  return GzTkConstant.SHOW_SUCCESS_OTHER_ANDROID, json:getJsonString(), HeroSkinManager.Instance:getMessage(), wd.Length, wd[0], wd[1]
end", "LuaTest");
        object[] results = Util.CallMethod("LuaTest", "Cross");
        Assert.Equal(GzTkConstant.SHOW_SUCCESS_OTHER_ANDROID, results[0]);
        JsonObject json = new JsonObject();
        json.encode("t", "中文");
        Assert.Equal(json.getJsonString(), results[1]);
        Assert.Equal(HeroSkinManager.Instance.getMessage(), results[2]);
        int[] wd = HeroSkinManager.Instance.GetSpriteWDByHero(101);
        // The array keeps C# 0-based indexing in Lua. Its Length and elements come back as
        // doubles, so the C# ints are widened before comparing.
        Assert.Equal(new object[] { 2.0, (double)wd[0], (double)wd[1] }, results[3..]);
    }

    [Fact]
    public void BorderSpritesComeFromTheLuaTableAndTheAtlases()
    {
        UISprite border = new GameObject("border").AddComponent<UISprite>();
        // Border 2 resolves through the Lua table to atlas headBorder and sprite border_2, and the
        // sprite is shown. Unknown id 99 returns null and hides it.
        Assert.Equal(new[] { "headBorder", "border_2" }, GzLoadAtlasManager.Instance.SetSpriteByBorderId(border, 2));
        Assert.True(border.gameObject.activeSelf);
        Assert.Equal("border_2", border.spriteName);
        Assert.Equal("headBorder", border.atlas.name);

        Assert.Null(GzLoadAtlasManager.Instance.SetSpriteByBorderId(border, 99));
        Assert.False(border.gameObject.activeSelf);

        UISprite head = new GameObject("head").AddComponent<UISprite>();
        GzLoadAtlasManager.Instance.SetHeadSprite(head, "hero_102");
        Assert.Equal("hero_102", head.spriteName);
        Assert.Same(GzLoadAtlasManager.Instance.atlasDic["heroHead"], head.atlas);
        // A missing sprite falls back to the given default and returns false. An unknown atlas
        // returns false and is not added to atlasDic.
        Assert.False(GzLoadAtlasManager.Instance.SetAtlasAndSprite(head, "heroHead", "no_such_sprite", "hero_101"));
        Assert.Equal("hero_101", head.spriteName);
        Assert.False(GzLoadAtlasManager.Instance.SetAtlasAndSprite(head, "noSuchAtlas", "hero_102"));
        Assert.False(GzLoadAtlasManager.Instance.atlasDic.ContainsKey("noSuchAtlas"));
    }

    [Fact]
    public void PetModuleAnswersThroughUnityLuaTools()
    {
        Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", 4003);
        Assert.True(UnityLuaTools.getBoolValueOfLua("PetDataDicSystem", "IsUsePet"));
        Assert.Equal(4003, UnityLuaTools.getIntValueOfLua("PetDataDicSystem", "GetCurChoosePetId"));
        Assert.Equal(10001, UnityLuaTools.getIntValueOfLua("PetDataDicSystem", "GetCurChoosePetSkillId"));
        Util.CallMethod("PetDataDicSystem", "SetCurPetPower", 4003, 7);
        // CallMethod returns Lua numbers as doubles (7.0 of 20.0), while getIntValueOfLua gives
        // ints.
        Assert.Equal(new object[] { 7.0, 20.0 }, Util.CallMethod("PetDataDicSystem", "GetPetPowerData", 4003));
        Assert.Equal("pet_4003", Util.CallMethod("PetDataDicSystem", "GetChoosePetModelName")[0]);
        Util.CallMethod("PetDataDicSystem", "ClearPet");
        Assert.False(UnityLuaTools.getBoolValueOfLua("PetDataDicSystem", "IsUsePet"));
        // After ClearPet, no pet is in use and the model name is an empty string.
        Assert.Equal("", Util.CallMethod("PetDataDicSystem", "GetChoosePetModelName")[0]);
    }

    [Fact]
    public void DebugPanelLuaButtonsRun()
    {
        for (int i = 1; i <= 4; i++)
        {
            Util.CallMethod("Example_1", "Test" + i);
        }
        Assert.Contains("GzTkConstant.AD_ERROR_MONITOR = AD_ERROR_MONITOR", Log);
        // Each line shows one of the buttons ran its script.
        Assert.Contains("{\"test\":\"Example_1\"}", Log);
        Assert.Contains("border 1: headBorder border_1", Log);
    }
}

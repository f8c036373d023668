/*
 * Checks three standalone behaviours: the boss model's one-shot animation flags, the share
 * helper's text and delayed screenshot calls, and the text command host that builds objects and
 * ticks the scene. Each test asserts on component state or on the shared Log text.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests : SceneTest
{
    [Fact]
    public void BossModelSwitchesPlayTheClipNamedByAniStringOnce()
    {
        GameObject boss = new GameObject("boss");
        Animation animation = boss.AddComponent<Animation>();
        GzBossModel model = boss.AddComponent<GzBossModel>();
        model.char01 = animation;
        // The flags are one-shot: after the tick that plays the clip, each one must be false
        // again.
        model.playAni = true;
        Tick();
        Assert.True(animation.IsPlaying("stand1"));
        Assert.False(model.playAni);

        model.aniString = ani.attack;
        model.crossfadeAni = true;
        Tick();
        Assert.True(animation.IsPlaying("attack"));
        Assert.False(model.crossfadeAni);
    }

    [Fact]
    public void ShareUtilsHandsTextAndDelayedScreenshotToThePhone()
    {
        ShareUtils share = new GameObject("share").AddComponent<ShareUtils>();
        // Adding the component registers it as the static builder.
        Assert.Same(share, ShareUtils.m_builder);
        Tick();
        share.OnShareText();
        Assert.Contains("[phone] new com.unity.sdks.Share(share, CallBack)", Log);
        Assert.Contains("[phone] com.unity.sdks.Share.Show(分享到, 分享到, " + ShareUtils.m_info + ", )", Log);

        // The screenshot share waits for its delay. After 20 ticks the image path is not in the
        // log yet, and after 40 ticks it is passed to Share.Show.
        share.OnShareImage(1f);
        Tick(20);
        string image = Path.Combine(Application.persistentDataPath, ShareUtils.m_screenshot);
        Assert.DoesNotContain(image, Log);
        Tick(20);
        Assert.Contains("Share.Show(分享到, 分享到, , " + image + ")", Log);
    }

    [Fact]
    public void ExampleCommandsBuildTheBossAndShowWhatPlays()
    {
        // Each command line must be accepted by Host.Execute. After the last tick, the log holds
        // the clip played and the model's current-animation report.
        foreach (string line in new[] { "new boss", "add boss Animation", "add boss GzBossModel",
            "set boss GzBossModel char01 @boss:Animation", "set boss GzBossModel playAni true", "tick",
            "set boss GzBossModel showCurAni true", "tick" })
        {
            Assert.True(Host.Execute(line));
        }
        Assert.Contains("[animation] boss plays stand1", Log);
        Assert.Contains("is playingTrue是不是攻击False", Log);
        // Quit is the command for which Execute returns false.
        Assert.False(Host.Execute("quit"));
    }
}

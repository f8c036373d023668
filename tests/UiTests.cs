/*
 * Tests UI components that run on their own each frame: the light-bulb lines and their effects,
 * AutoDestroy, the test log panel and the particle render-queue adjuster. Prefabs are instantiated
 * through Load, and Sprites turns a light line into a list of sprite names with "-" for hidden
 * bulbs, so one assertion can check a whole line.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UiTests : SceneTest
{
    public UiTests()
    {
        // The bulbs' second colour is static: an egg screen's pool may have made it blue.
        GzLightManager.Cur_Light_Type2 = GzLightManager.SP_PURPLE;
    }

    private static GameObject Load(string path)
    {
        return (GameObject)Object.Instantiate(Resources.Load<GameObject>(path));
    }

    private static List<string> Sprites(GzLightLine line)
    {
        return line.allItem.ConvertAll(item => item.sprite.enabled ? item.sprite.spriteName : "-");
    }

    [Fact]
    public void LightLinesBuildAlternatingBulbsAlongTheirDirection()
    {
        GzLightManager manager = Load("Light/LightPipes").GetComponent<GzLightManager>();
        GzLightLine right = manager.allLine[0], up = manager.allLine[1];
        right.run = true;
        up.run = true;
        Tick();
        // The right line builds four alternating bulbs under its path, with the fourth at x = 108.
        // The up line builds three, starting with the other colour, with the third at y = 72.
        Assert.Equal(new[] { "light", "purseLight", "light", "purseLight" }, Sprites(right));
        Assert.Equal(new Vector3(108, 0, 0), right.allItem[3].transform.localPosition);
        Assert.Same(right.path.transform, right.allItem[0].transform.parent);
        Assert.Equal(new[] { "purseLight", "light", "purseLight" }, Sprites(up));
        Assert.Equal(new Vector3(0, 72, 0), up.allItem[2].transform.localPosition);
        Assert.Equal(1, up.getLineEndLightType());
        Assert.Equal(1, right.getLineEndLightType());

        // SetLightType(true) swaps the purple bulbs for the blue sprite, and false restores them.
        manager.setLightType(true);
        Assert.Equal(new[] { "蓝灯泡", "light", "蓝灯泡" }, Sprites(up));
        manager.setLightType(false);
        Assert.Equal("purseLight", up.allItem[0].sprite.spriteName);

        // DestroyAll empties the item list and removes the children from the path.
        right.destroyAll = true;
        Tick();
        Assert.Empty(right.allItem);
        Assert.Equal(0, right.path.transform.childCount);
    }

    [Fact]
    public void LightEffectsFlipFlashAndChangeSpeed()
    {
        GzLightManager manager = Load("Light/LightPipes").GetComponent<GzLightManager>();
        GzLightLine line = manager.allLine[0];
        line.run = true;
        manager.effectType = 1;
        manager.runEffect = true;
        // The pattern has not flipped after 14 frames of 0.033 s (0.462 s), but it has after 16
        // frames (0.528 s).
        Tick(14, 0.033f);
        Assert.Equal("light", Sprites(line)[0]);
        Tick(2, 0.033f);
        Assert.Equal(new[] { "purseLight", "light", "purseLight", "light" }, Sprites(line));

        // The flash shows all four bulbs after 10 frames and hides them all after 20. Once it
        // ends, effectType is back to 1 and all rewards are shown.
        manager.runEffectOfFlash();
        Tick(10, 0.033f);
        Assert.Equal(4, Sprites(line).FindAll(s => s != "-").Count);
        Tick(10, 0.033f);
        Assert.Equal(new[] { "-", "-", "-", "-" }, Sprites(line));
        Tick(100, 0.033f);
        Assert.Equal(1, manager.effectType);
        Assert.True(manager.rewardList.TrueForAll(r => r.activeSelf));

        // Speeding up hides the rewards at once and sets effectType to 3, and after 30 frames the
        // speed value is 0.05.
        manager.runEffectAddSpeed();
        Assert.False(manager.rewardList[0].activeSelf);
        Assert.Equal(3, manager.effectType);
        Tick(30, 0.033f);
        Assert.Equal(0.05f, manager.effect2_speed, 3);

        // Reset brings a changed speed of 0.9 back to 1 within 100 frames.
        manager.effect2_speed = 0.9f;
        manager.runEffectReset();
        Tick(100, 0.033f);
        Assert.Equal(1f, manager.effect2_speed);
    }

    [Fact]
    public void AutoDestroyRemovesItsObjectOrFadesItOutFirst()
    {
        GameObject plain = new GameObject("plain");
        plain.AddComponent<AutoDestroy>().destroyTime = 0.5f;
        GameObject faded = new GameObject("faded");
        UILabel label = faded.AddComponent<UILabel>();
        faded.AddComponent<AutoDestroy>().fadeOut = true;
        // After 12 frames of 0.05 s (0.6 s) the plain object, with destroyTime 0.5, is gone, while
        // the fading label is still fully opaque.
        Tick(12, 0.05f);
        Assert.True(plain == null);
        Assert.True(faded != null);
        Assert.Equal(1f, label.alpha);
        // By 19 frames (0.95 s) the label has started fading, and by 22 frames (1.1 s) it is
        // destroyed with alpha 0.
        Tick(7, 0.05f);
        Assert.True(label.alpha < 1f);
        Assert.True(faded != null);
        Tick(3, 0.05f);
        Assert.True(faded == null);
        Assert.Equal(0f, label.alpha);
    }

    [Fact]
    public void TestPanelShowsTheLatestLogAndItsCloseButtonDestroysIt()
    {
        GameObject panel = Load("UIPanels/TestPanel");
        TestPanelManager manager = panel.GetComponent<TestPanelManager>();
        // Each Log call replaces the label, so only the latest line is shown.
        manager.Log("first");
        manager.Log("second");
        Assert.Equal("second", panel.transform.Find("Label").GetComponent<UILabel>().text);
        // The close button's destroy takes effect on the next tick, after which no root objects
        // remain.
        panel.transform.Find("CloseButton").gameObject.SendMessage("OnClick");
        Assert.True(panel != null);
        Tick();
        Assert.True(panel == null);
        Assert.Empty(Engine.Roots());
    }

    [Fact]
    public void ParticlesGoOneQueueAboveThePanelsHighestDrawCallAfterTenFrames()
    {
        GameObject root = new GameObject("effectPanel");
        root.AddComponent<UIPanel>();
        foreach (string atlas in new[] { "common", "heroHead" })
        {
            GameObject sprite = new GameObject(atlas);
            sprite.transform.SetParent(root.transform);
            sprite.AddComponent<UISprite>().atlas = sprite.AddComponent<UIAtlas>();
        }
        GameObject fx = new GameObject("fx");
        fx.transform.SetParent(root.transform);
        fx.AddComponent<ParticleSystem>();
        Renderer renderer = fx.AddComponent<Renderer>();
        Material shared = new Material();
        renderer.sharedMaterial = shared;
        // Two atlases under the panel give it draw calls, and the adjuster runs after the particle
        // object has been added.
        ChangeParticleSysRenderQueue change = root.AddComponent<ChangeParticleSysRenderQueue>();
        // The queue stays 0 for nine frames and is set on the tenth, to 3002.
        Tick(9);
        Assert.Equal(0, change.effectRendererQueue);
        Tick();
        Assert.Equal(3002, change.effectRendererQueue);
        // The renderer's own material gets the new queue, while the shared material keeps 3000.
        Assert.Equal(3002, renderer.material.renderQueue);
        Assert.Equal(3000, shared.renderQueue);
    }
}

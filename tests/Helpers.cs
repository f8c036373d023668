using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one global scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty scene and collects what it logs.</summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter log = new StringWriter();
    private readonly System.Collections.Generic.Dictionary<string, LitJson.JsonData> phone = new System.Collections.Generic.Dictionary<string, LitJson.JsonData>();
    private readonly ChannelType channel = UmengUtils.m_channel;

    static SceneTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    }

    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    protected string Log
    {
        get { return log.ToString(); }
    }

    protected static void Tick(int frames = 1, float dt = 1f / 30f)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.RunFrame(dt);
        }
    }

    /// <summary>Changes the phone's answer for key until the test ends.</summary>
    protected void SetPhone(string key, object value)
    {
        if (!phone.ContainsKey(key))
        {
            phone[key] = AndroidJavaObject.Settings[key];
        }
        AndroidJavaObject.Settings[key] = new LitJson.JsonData(value);
    }

    /// <summary>Runs frames until done or five seconds pass (replies come over HTTP in real time).</summary>
    protected static void TickUntil(Func<bool> done)
    {
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 5000)
        {
            Tick();
            System.Threading.Thread.Sleep(2);
        }
    }

    public virtual void Dispose()
    {
        foreach (var saved in phone)
        {
            AndroidJavaObject.Settings[saved.Key] = saved.Value;
        }
        UmengUtils.m_channel = channel;
        Console.SetOut(console);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene afresh, in a new data folder, with its output captured.
/// </summary>
public abstract class Scene
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());

    protected Scene()
    {
        Host.Reset();
        IronSource.Agent = new IronSource();
        typeof(IronSourceEvents).GetFields().ToList().ForEach(f => f.SetValue(null, null));
        PlayerPrefs.SetInt("IsCostMoney", 0);
        Time.timeScale = 1;
        Screen.orientation = ScreenOrientation.Portrait;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("PLAYFAB_CONTENT_DIR", Path.Combine(dataPath, "playfab"));
        Console.SetOut(output);
        Console.SetError(output);
        Program.BuildScene();
    }

    /// <summary>What the listeners of that game event hear from now on.</summary>
    protected static List<object> Heard(string eventName)
    {
        List<object> heard = new List<object>();
        EventDispatcher.GetInstance().GetEventManagerInstance.AddListener(eventName, heard.Add);
        return heard;
    }

    protected static T Get<T>(string name) { return Program.scene[name].GetComponent<T>(); }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) Host.RunFrame(seconds);
    }

    /// <summary>The output since the last call.</summary>
    protected string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }
}

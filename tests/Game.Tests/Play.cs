using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the host's scene the way a player's first start does and types host commands.
/// </summary>
static class Play
{
    /// <summary>
    /// Fresh saved settings (unless keepPrefs), the game's process-wide flags as at a new start,
    /// then the loading level until the game level has loaded and started (with runAgain, as a
    /// scene loaded to run again).
    /// </summary>
    public static void Boot(bool keepPrefs = false, bool runAgain = false)
    {
        if (!keepPrefs)
        {
            PlayerPrefs.DeleteAll();
        }
        Random.seed = 7;
        GlobalVariables.IsRunAgain = runAgain;
        GlobalVariables.IsReLoadScene = false;
        GlobalVariables.IsShowStartGUI = true;
        GlobalVariables.SensitivityValue = 1f;
        LColliderBarrier.heroIsDead = false;
        MyCoin.isInMagnet = false;
        LTimer.lastSp = default(System.TimeSpan);
        LTimer.couldGet = false;
        DailyDays.hasAdward = false;
        Host.Boot();
        while (GameObject.Find("GUI") == null)
        {
            Engine.Step(1f / 30f);
        }
        Engine.Step(1f / 30f);
    }

    /// <summary>Runs host commands and returns what they printed.</summary>
    public static string Do(params string[] lines)
    {
        var output = new StringWriter();
        foreach (string line in lines)
        {
            Host.Execute(line, output);
        }
        return output.ToString();
    }

    /// <summary>Starts a run from the menu (Play, then the shop's Start) and waits for the intro.</summary>
    public static void StartRun()
    {
        Do("click Button_PlayGame", "click Button_Store_Start", "wait 6.2");
    }

    public static T Get<T>(string name) where T : class
    {
        foreach (GameObject go in Engine.Objects)
        {
            if (go.name == name)
            {
                return go.GetComponent<T>();
            }
        }
        return null;
    }

    public static string Text(string name)
    {
        return Get<UILabel>(name).text;
    }

    public static GameObject Object(string name)
    {
        foreach (GameObject go in Engine.Objects)
        {
            if (go.name == name)
            {
                return go;
            }
        }
        return null;
    }
}

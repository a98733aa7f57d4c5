using System;
using UnityEngine;

/// <summary>
/// Starts the game at the loading level, runs frames until the game level is loaded, then reads
/// typed commands from standard input, one a line (see Host.Execute). With the argument "tests"
/// it runs the scene of the project's test scripts instead.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "tests")
        {
            Host.BootSceneTests();
            Commands();
            return;
        }
        Host.Boot();
        UISlider slider = GameObject.Find("LoadPercentSlider").GetComponent<UISlider>();
        float shown = -1;
        while (true)
        {
            // Read after each frame: the frame that completes the load also drops the slider,
            // which keeps the last value it showed.
            if (slider.sliderValue != shown)
            {
                shown = slider.sliderValue;
                Console.WriteLine("loading " + shown.ToString("0.##"));
            }
            if (GameObject.Find("GUI") != null)
            {
                break;
            }
            Engine.Step(1 / 30f);
        }
        // The level's scripts wake and start on the next frame.
        Engine.Step(1 / 30f);
        Console.WriteLine("ready");
        Commands();
    }

    static void Commands()
    {
        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            Host.Execute(line, Console.Out);
            if (line.Trim() == "quit")
            {
                break;
            }
        }
    }
}

/*
 * Boots from empty prefs and steps 1/30 s frames until the GUI object exists, recording the load
 * slider each frame. It checks the slider's early quarter steps, that the loading object is gone,
 * and that the start menu is active one frame later.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void SliderFollowsTheLoadThenTheGameLevelShowsItsMenu()
    {
        PlayerPrefs.DeleteAll();
        Host.Boot();
        UISlider slider = GameObject.Find("LoadPercentSlider").GetComponent<UISlider>();
        var seen = new List<float>();
        while (GameObject.Find("GUI") == null)
        {
            Engine.Step(1f / 30f);
            seen.Add(slider.sliderValue);
        }
        Assert.True(seen.Count >= 3);
        Assert.Equal(0.25f, seen[1]);
        Assert.Equal(0.5f, seen[2]);
        Assert.Null(GameObject.Find("Loading"));

        Engine.Step(1f / 30f);
        Assert.True(GameObject.Find("StartGUI").active);
        Assert.Empty(Engine.Exceptions);
    }
}

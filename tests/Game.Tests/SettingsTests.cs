/*
 * Moves the settings sliders through Play commands and checks what the audio sources, the
 * sensitivity value and the prefs receive. It then reboots with keepPrefs to check that the
 * sliders and values are restored. A second test shows when slider moves are ignored.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void VolumesAndSensitivityAreAppliedSavedAndRestoredAtStart()
    {
        Play.Boot();
        GameAudioControler audio = GameAudioControler.instance;
        Play.Do("wait 2", "click Button_Setting",
            "slide BGAudioControlSlider 0.3", "slide EffectAudioControlSlider 0.4", "slide SensitivityControlSlider 0.7");

        // The effects slider sets both JumpAudio and PublicAudio, and slider 0.7 becomes
        // sensitivity 1.2, saved as a one-element float array.
        Assert.Equal(0.3f, audio.BackGroundMusic.volume);
        Assert.Equal(0.4f, audio.JumpAudio.volume);
        Assert.Equal(0.4f, audio.PublicAudio.volume);
        Assert.Equal(1.2f, GlobalVariables.SensitivityValue, 4);
        Assert.Equal(new[] { 1.2f }, PlayerPrefsX.GetFloatArray(GlobalVariables.Sensitivity));

        // The static value is reset before the reload, so 1.2 can only come back from the saved
        // prefs.
        GlobalVariables.SensitivityValue = 1f;
        Play.Boot(keepPrefs: true);
        Assert.Equal(0.3f, Play.Get<UISlider>("BGAudioControlSlider").sliderValue);
        Assert.Equal(0.4f, Play.Get<UISlider>("EffectAudioControlSlider").sliderValue);
        Assert.Equal(0.7f, Play.Get<UISlider>("SensitivityControlSlider").sliderValue, 4);
        Assert.Equal(1.2f, GlobalVariables.SensitivityValue, 4);
        Assert.Equal(0.3f, GameAudioControler.instance.BackGroundMusic.volume);
        Assert.Equal(0.4f, GameAudioControler.instance.DeadAudio.volume);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SliderChangesAreDroppedInTheFirstTwoSecondsAndOutsideTheSettingsScreen()
    {
        Play.Boot();
        Play.Do("slide BGAudioControlSlider 0.3");
        Assert.False(PlayerPrefs.HasKey(GlobalVariables.BGAudioVolume));

        // Two seconds pass and the settings screen is visited, but this slide comes later, on the
        // start screen after a run. So it is still dropped and the music stays at 1.
        Play.Do("wait 2", "click Button_Setting", "send GUI ShowStartGUI", "click Button_PlayGame", "click Button_Store_Start", "wait 7",
            "click Button_Pause", "click Button_Start", "slide BGAudioControlSlider 0.6");
        Assert.False(PlayerPrefs.HasKey(GlobalVariables.BGAudioVolume));
        Assert.Equal(1f, GameAudioControler.instance.BackGroundMusic.volume);
    }
}

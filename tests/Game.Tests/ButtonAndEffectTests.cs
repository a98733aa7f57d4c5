/*
 * Drives the booted game through the Play helper's scripted commands and checks what its scripts
 * did: a button's handler counters, the exhaust smoke emitters' settings through a rocket run and
 * a barrier, the speed effect's active flag, and the texts the debug overlays drew. Where a test
 * checks Engine.Exceptions, it ends by requiring that no exception was recorded.
 */
using UnityEngine;
using Xunit;

public class ButtonAndEffectTests
{
    [Fact]
    public void ButtonRunsItsHandlerOnClickAndQuickClicksWithinTheInterval()
    {
        Play.Boot();
        NGUIButtonAction button = Play.Get<NGUIButtonAction>("Button_More");
        int actived = 0, after = 0, quick = 0;
        button.OnActived = delegate { actived++; };
        button.OnTriggerActivedAfter = delegate { after++; };
        button.OnQuickClick = delegate { quick++; };
        Play.Do("click Button_More", "click Button_More");
        Assert.Equal(2, actived);
        Assert.Equal(2, after);

        // With the interval at 60 seconds, only the first of these two clicks adds to actived, and
        // the quick-click handler has run once by the end.
        button.CanQuickClick = false;
        button.IntervalSecond = 60;
        Play.Do("click Button_More", "click Button_More");
        Assert.Equal(3, actived);
        Assert.Equal(1, quick);

        // A widget button ignores mouse-down; a plain trigger object answers only to it.
        button.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(3, actived);
        button.NGUI_Button = false;
        Play.Do("click Button_More");
        button.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(4, actived);
        Assert.Equal(3, after);
    }

    [Fact]
    public void ExhaustSmokeIsOffWhileTheCarStandsSmallAtItsSpeedAndBigOnTheRocket()
    {
        // Clearing saved prefs first leaves the rocket unlock written on the next line as the only
        // stored state before boot.
        PlayerPrefs.DeleteAll();
        PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedPropRocket, new[] { true });
        Play.Boot(true);
        ParticleEmitter[] pipes = GameObject.Find("Player").GetComponent<ExhaustPipesSmoke>().CarExhaustPipes;
        Assert.False(pipes[0].enabled);

        Play.StartRun();
        Assert.True(pipes[1].enabled);
        Assert.Equal(0.07f, pipes[1].maxSize);
        Assert.Equal(0.3f, pipes[1].maxEnergy);
        // Each item is placed with Create before the command that triggers it.
        Play.Get<LItem>("Item_Rocket").Create();
        Play.Do("trigger RocketPickup", "wait 1.4");
        Assert.Equal(0.2f, pipes[0].maxSize);
        Assert.Equal(0.8f, pipes[0].maxEnergy);
        // Twelve more seconds bring the smoke size back to the plain run value of 0.07.
        Play.Do("wait 12");
        Assert.Equal(0.07f, pipes[0].maxSize);

        Play.Get<LItem>("Item_BarrierJump").Create();
        Play.Do("trigger Barrier");
        Assert.False(pipes[0].enabled);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SpeedEffectShowsOnlyForARocketStart()
    {
        Play.Boot();
        GameObject effect = Play.Object("SpeedEffect");
        // The game switches the effect back off when it is turned on outside a rocket start.
        effect.active = true;
        Assert.False(effect.active);

        PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedPropRocket, new[] { true });
        Play.StartRun();
        CharacterControl.instance.EatRocket();
        Assert.True(effect.active);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void DebugOverlaysDrawFrameTimeAndMessagesAndMemoryIsCollected()
    {
        Play.Boot();
        LShowMassage.SetContent(LShowMassage.Msg_Left_Wave_Value, 2.5f);
        Play.Do("wait 0.1");
        // GUI.Texts holds the texts of the last drawing pass in order, and the first is the frame
        // time, expected to be 1/30 s.
        Assert.Equal(new[] { (1f / 30f).ToString(), "Massage:0", "2.5", "Massage:2" }, GUI.Texts);

        Assert.Contains("sent CollectMemory to MainCamera", Play.Do("send MainCamera CollectMemory"));
        Assert.Empty(Engine.Exceptions);
    }
}

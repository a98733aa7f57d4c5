/*
 * Drives the menu through Play commands and checks prefs, labels and active objects. It covers the
 * first start and a keepPrefs start, the store's tabs and purchases, the role carousel, the exit
 * and rating dialogs, and the prop times. Each test boots its own scene: Play.Boot without
 * keepPrefs behaves as a first start, and keepPrefs: true reloads with what earlier steps saved.
 * Most tests end by asserting that Engine.Exceptions is empty, so a script error in any frame
 * fails them. Two helpers assert a completed purchase and capture console output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstStartTakesTheDefaultCoinsALaterStartKeepsTheSavedOnes()
    {
        Play.Boot();
        string coinKey = GameManager.instance.PlayerCoinKey;
        // A first start shows 1000 coins and saves them as a one-element int array under the coin
        // key.
        Assert.Equal("1000", Play.Text("CoinText"));
        Assert.Equal(1000, PlayerPrefsX.GetIntArray(coinKey)[0]);
        // On a first start, every record key is saved as the one-element array {0}.
        string[] scores = { GlobalVariables.PlayerBestScore, GlobalVariables.PlayerMostCoins, GlobalVariables.PlayerFarthestDistance, GlobalVariables.PlayerTotalCoins, GlobalVariables.PlayerTotalDistance, GlobalVariables.PlayerTotalLap };
        foreach (string key in scores)
        {
            Assert.Equal(new int[] { 0 }, PlayerPrefsX.GetIntArray(key));
        }
        Assert.True(Play.Object("StartGUI").active);

        // Values written before a keepPrefs boot must replace the defaults, both in the coin label
        // and in the best-score label.
        PlayerPrefsX.SetIntArray(coinKey, new int[] { 1234 });
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerBestScore, new int[] { 50 });
        Play.Boot(keepPrefs: true);
        Assert.Equal("1234", Play.Text("CoinText"));
        Assert.Equal("50", Play.Text("PlayerBestScore"));
        // Only the first line of the show command's output is compared, trimmed, naming the
        // screens that are up after the reload.
        Assert.Equal("screens: StartGUI Cover", Play.Do("show").Split('\n')[0].Trim());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShopTabsAndBuyingWithTheSavedCoins()
    {
        Play.Boot();
        // The store reads its coins from PlayerTotalCoins, written here after boot, and it opens
        // on the motors tab.
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[] { 4999 });
        Play.Do("click Button_Store");
        Assert.Equal("4999", Play.Text("StoreCoin"));
        Assert.True(Play.Object("MotorsPanel").active);
        Assert.False(Play.Object("PropsPanel").active);
        // Too few coins for the second motor: nothing changes.
        Play.Do("click Motor2");
        Assert.Equal(4999, PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0]);
        Assert.False(PlayerPrefs.HasKey(GlobalVariables.UnLockedMotor2));
        Assert.True(Play.Object("Motor2Lock").active);
        Assert.True(Play.Object("HeroMark1").active);

        // Prices traced from the expected remainders: 38007 coins buy Motor2 for 5000 (33007
        // left), Motor3 for 20000 (13007), Magnet for 3000 (10007) and Rocket for 10000, leaving
        // 7.
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[] { 5000 + 20000 + 3000 + 10000 + 7 });
        Play.Do("click Motor2");
        Bought("Motor2", GlobalVariables.UnLockedMotor2, 20000 + 3000 + 10000 + 7);
        Assert.True(Play.Object("HeroMark2").active);
        // Buying Motor2 also selects it, which raises the lives to 4.
        Assert.Equal(4, PlayerVar.Life);
        Play.Do("click Motor3");
        Bought("Motor3", GlobalVariables.UnLockedMotor3, 3000 + 10000 + 7);
        Play.Do("click PropsTitle");
        Assert.False(Play.Object("MotorsPanel").active);
        Assert.True(Play.Object("PropsPanel").active);
        Play.Do("click Magnet");
        Bought("Magnet", GlobalVariables.UnLockedPropMagnet, 10000 + 7);
        Play.Do("click Rocket");
        Bought("Rocket", GlobalVariables.UnLockedPropRocket, 7);

        // An owned motor is selected without paying.
        Play.Do("click MotorsTitle", "click Motor2");
        Assert.True(Play.Object("HeroMark2").active);
        Assert.False(Play.Object("HeroMark3").active);
        // Reselecting Motor2 applies its speed of 21 and leaves the 7 coins untouched.
        Assert.Equal(21, PlayerVar.MoveSpeed);
        Assert.Equal("7", Play.Text("StoreCoin"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void RoleCarouselSlidesChecksFollowAndOnlyAnUnlockedChoiceIsSaved()
    {
        Play.Boot();
        Transform parent = Play.Object("PlayerSelectParent").transform;
        // The checkboxes follow the carousel slots, so slot 1's checkbox is index 1.
        UICheckbox[] checks = GameGUIManager.instance.PlayerSelectCheck;
        Assert.False(GameGUIManager.instance.PlayerLock.enabled);
        // Slot 0 is the first; NextPlayer goes no further.
        Play.Do("send GUI NextPlayer", "wait 1");
        // Slot 0 sits at x 0 and each slot lies 2 further left, so slot 1 is at x -2.
        Assert.Equal(0, parent.localPosition.x);

        Play.Do("send GUI PrePlayer");
        // The check moves at once, while the slide itself takes longer than 0.4 s.
        Assert.True(checks[1].isChecked);
        Assert.False(checks[0].isChecked);
        // Slot 1 is the second motor, not bought: the lock shows and nothing is saved.
        Assert.True(GameGUIManager.instance.PlayerLock.enabled);
        Assert.False(Play.Object("Button_RunAgain").active);
        Assert.False(PlayerPrefs.HasKey(GlobalVariables.PlayerSelectedID));
        Play.Do("wait 0.4");
        // Halfway through the slide, x lies strictly between the two slots.
        Assert.InRange(parent.localPosition.x, -1.9f, -0.1f);
        // Ignored while sliding.
        Play.Do("send GUI NextPlayer");
        Play.Do("wait 0.4");
        // After 0.8 s in all, the slide has ended at slot 1's x -2, unmoved by the ignored
        // NextPlayer.
        Assert.Equal(-2, parent.localPosition.x);

        // The unlock is written the way a purchase saves it ({true}). Leaving slot 1 and coming
        // back selects it again, now unlocked, so the lock hides, the run-again button shows and
        // ID 1 is saved.
        PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedMotor2, new bool[] { true });
        Play.Do("send GUI NextPlayer", "wait 0.8", "send GUI PrePlayer", "wait 0.8");
        Assert.Equal(-2, parent.localPosition.x);
        Assert.True(checks[1].isChecked);
        Assert.False(GameGUIManager.instance.PlayerLock.enabled);
        Assert.True(Play.Object("Button_RunAgain").active);
        Assert.Equal(1, PlayerPrefsX.GetIntArray(GlobalVariables.PlayerSelectedID)[0]);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ExitAndRatingDialogsAndTheMoreButtons()
    {
        Play.Boot();
        // Exit and rate share one Dialog object; its text, its More button and what Yes does
        // depend on which window opened it.
        GameObject dialog = Play.Object("Dialog");
        Assert.False(dialog.active);
        Play.Do("click Button_Exit");
        Assert.True(dialog.active);
        Assert.Equal("Exit Game?", Play.Text("DialogContent"));
        // The More button is checked by the OpenURL line it prints to the console.
        Assert.Contains("OpenURL http", Printed("click Button_DialogMore"));
        Play.Do("click Button_No");
        Assert.False(dialog.active);
        Assert.True(Play.Object("StartGUI").active);
        // No closes the dialog and returns to the start screen without quitting.
        Assert.False(Application.HasQuit);

        Play.Do("send GUI ShowRateWindow");
        Assert.True(dialog.active);
        Assert.StartsWith("If you have any suggestion", Play.Text("DialogContent"));
        // The rate window hides the More button that the exit dialog shows.
        Assert.False(Play.Object("Button_DialogMore").active);
        Play.Do("click Button_No");
        Assert.False(dialog.active);
        Play.Do("send GUI ShowRateWindow");
        // In the rate window, Yes opens a link and closes the dialog but does not quit.
        Assert.Contains("OpenURL http", Printed("click Button_Yes"));
        Assert.False(dialog.active);
        Assert.True(Play.Object("StartGUI").active);
        Assert.False(Application.HasQuit);
        Assert.Contains("OpenURL http", Printed("click Button_More"));

        Play.Do("click Button_Exit");
        Assert.True(Play.Object("Button_DialogMore").active);
        // In the exit dialog, Yes quits instead, which sets Application.HasQuit.
        Assert.Contains("Application.Quit", Printed("click Button_Yes"));
        Assert.True(Application.HasQuit);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PropTimesComeFromThePropManager()
    {
        Play.Boot();
        Assert.Equal(10, GameManager.instance.GetPropTime(PropType.Magnet));
        Assert.Equal(10, GameManager.instance.GetPropTime(PropType.Rocket));
        // Removing the first GamePropConfig entry drops the magnet's time to 0 while the rocket
        // keeps 10. So the first entry holds the magnet time, and a prop with no entry gets 0.
        Play.Get<PropManager>("PropManager").GamePropConfig.RemoveAt(0);
        Assert.Equal(0, GameManager.instance.GetPropTime(PropType.Magnet));
        Assert.Equal(10, GameManager.instance.GetPropTime(PropType.Rocket));
    }

    /// <summary>A bought item: coins taken and shown, the unlock saved, the lock hidden.</summary>
    static void Bought(string item, string unlockKey, int coinsLeft)
    {
        Assert.Equal(coinsLeft, PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0]);
        Assert.Equal(coinsLeft.ToString(), Play.Text("StoreCoin"));
        Assert.Equal(new bool[] { true }, PlayerPrefsX.GetBoolArray(unlockKey));
        Assert.False(Play.Object(item + "Lock").active);
    }

    /// <summary>What the commands and the scripts they run print.</summary>
    static string Printed(params string[] commands)
    {
        // The console writer is swapped for a StringWriter and restored in finally, so a failing
        // command cannot leave later output captured.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Play.Do(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}

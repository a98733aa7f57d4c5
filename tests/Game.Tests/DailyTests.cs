using System;
using UnityEngine;
using Xunit;

public class DailyTests
{
    [Fact]
    public void DailyRewardOnceADayStreakGoesOnCountdownToMidnightToastAndIcons()
    {
        // A first start: the toast shows and the first claim pays day 1.
        Play.Boot();
        Assert.True(Play.Object("Toast").active);
        Play.Do("click Button_Daily");
        Assert.True(Play.Object("Daily").active);
        Assert.Equal(1000, Coins());
        Icons(1, 2);

        // Claimed today late in the evening: the timer counts down to midnight, a second visit pays nothing
        // and the menu shows no toast.
        LTimer.lastSp = Evening(0);
        DateTime before = DateTime.Now;
        Engine.Step(1f / 30f);
        DateTime after = DateTime.Now;
        Assert.Contains(Play.Text("Timer"), new string[] { Countdown(before), Countdown(after) });
        Play.Do("click ButtonDailyExit");
        Assert.False(Play.Object("Toast").active);
        Play.Do("click Button_Daily");
        Assert.Equal(1000, Coins());

        // Next day (last claim saved yesterday): the toast shows and the streak goes on.
        LTimer.AnalysisTimeSpanToStrs(Evening(1));
        Play.Boot(keepPrefs: true);
        Assert.True(Play.Object("Toast").active);
        Play.Do("click Button_Daily");
        Assert.Equal(1000 + 1500, Coins());
        Assert.Equal(1, PlayerPrefsX.GetIntArray(GlobalVariables.GetTheDailyContinusDays)[0]);
        Icons(2, 3);

        // The pause screen shows only the next day's icon.
        Play.Do("click ButtonDailyExit");
        Play.StartRun();
        Play.Do("click Button_Pause");
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i == 3, Play.Object("PauseDay" + i).active);
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AClaimInTheFirstHourOfTheDayIsSavedAndPaidOnce()
    {
        // The process's local clock is put at hour 0 by its time zone.
        string zone = Environment.GetEnvironmentVariable("TZ");
        int hour = DateTime.UtcNow.Hour;
        Environment.SetEnvironmentVariable("TZ", hour <= 12 ? "Etc/GMT+" + hour : "Etc/GMT-" + (24 - hour));
        TimeZoneInfo.ClearCachedData();
        try
        {
            Assert.Equal(0, DateTime.Now.Hour);
            Play.Boot();
            Play.Do("click Button_Daily");
            Assert.Equal(1000, Coins());
            Assert.NotEqual("00:00:00", Play.Text("Timer"));

            Play.Boot(keepPrefs: true);
            Assert.False(Play.Object("Toast").active);
            Play.Do("click Button_Daily");
            Assert.Equal(1000, Coins());
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void AwardsByStreakDayWrapAfterTheFifthAndRestartAfterAGap()
    {
        // Saved streak days 1..4 claimed yesterday; the day after the fifth wraps to the first
        // (its today icon is Today1).
        int[] awards = { 2000, 3000, 5000, 1000 };
        int[] today = { 3, 4, 5, 1 };
        int[] next = { 4, 5, 1, 2 };
        for (int day = 1; day <= 4; day++)
        {
            Claim(day, 1, 0);
            Assert.Equal(awards[day - 1], Coins());
            Icons(today[day - 1], next[day - 1]);
        }
        Claim(3, 2, 0);
        Assert.Equal(1000, Coins());
        Assert.Equal(0, PlayerPrefsX.GetIntArray(GlobalVariables.GetTheDailyContinusDays)[0]);
        Icons(1, 2);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>A new start whose last claim was late in the evening daysAgo on streak day, then the claim.</summary>
    static void Claim(int streakDay, int daysAgo, int coins)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefsX.SetIntArray(GlobalVariables.GetTheDailyContinusDays, new int[] { streakDay });
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[] { coins });
        LTimer.AnalysisTimeSpanToStrs(Evening(daysAgo));
        Play.Boot(keepPrefs: true);
        Play.Do("click Button_Daily");
    }

    /// <summary>
    /// Late in the evening of a day before today, with a fraction of a second as a claim is
    /// saved; read back, it must stay on that day.
    /// </summary>
    static TimeSpan Evening(int daysAgo)
    {
        return new TimeSpan(DateTime.Today.AddDays(-daysAgo).AddHours(23).Ticks + 9999999);
    }

    static string Countdown(DateTime t)
    {
        return (23 - t.Hour).ToString("00") + ":" + (59 - t.Minute).ToString("00") + ":" + (59 - t.Second).ToString("00");
    }

    static int Coins()
    {
        return PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0];
    }

    /// <summary>Only the today icon and the tomorrow icon of these days show.</summary>
    static void Icons(int today, int next)
    {
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i == today, Play.Object("Today" + i).active);
            Assert.Equal(i == next, Play.Object("Next" + i).active);
        }
    }
}

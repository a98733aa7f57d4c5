/*
 * Plays whole runs through the Play command helper and the engine's frame stepper, checking
 * positions, animation clips, labels, saved records and which screens are active. Small helpers
 * find the hero, read the alive flag and numeric labels, spawn a named item point and list the
 * coins on the road. Others count the trains placed near the road, hit barriers until the result
 * screen shows, and assert a car's speed, gravity, lives and mark. Times are counted from the
 * click or trigger before them, and one second at the default speed of 18 moves the hero 18 units
 * along z.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A run: its start, driving, coins and props, hits, pause and game over, the car chosen.</summary>
public class RunTests
{
    static Transform Hero()
    {
        return GameObject.Find("Player").transform;
    }

    static bool Alive()
    {
        // m_IsAlive is false during the intro, while reviving after a hit and after the last life;
        // tests wait on it to know that control has returned.
        return CharacterControl.instance.m_IsAlive;
    }

    static bool Shown(string screen)
    {
        return Play.Object(screen).active;
    }

    static int Number(string label)
    {
        // int.Parse throws on an empty or non-numeric label, which fails the test.
        return int.Parse(Play.Text(label));
    }

    /// <summary>The item point's pick made for the test: the first item of that name shows.</summary>
    static void Spawn(string item)
    {
        Play.Get<LItem>(item).Create();
    }

    /// <summary>The coins on the road (the train prefab's copies are parked far away).</summary>
    static List<GameObject> RoadCoins()
    {
        // Collected coins turn inactive and so drop out of this list.
        return Engine.Objects.Where(go => go.active && go.name == "Coin" && go.transform.position.y < 100 && Mathf.Abs(go.transform.position.x) < 100).ToList();
    }

    static int PlacedTrains()
    {
        // A train counts as placed only while it is active and below x 100, so a train removed by
        // a hit lowers the count.
        return Engine.Objects.Count(go => go.active && go.name == "Train" && go.transform.position.x < 100);
    }

    /// <summary>Obstacles are hit until the result screen shows.</summary>
    static void GameOver()
    {
        // At most six tries are made, each hit followed by 4 s, which is longer than the 3.5 s
        // revive, so the next barrier meets a living hero; the loop stops early once RoleGUI
        // shows.
        for (int i = 0; i < 6 && !Shown("RoleGUI"); i++)
        {
            Spawn("Item_BarrierJump");
            Play.Do("trigger Barrier", "wait 4");
        }
    }

    static void AssertCar(float speed, int lives, string mark)
    {
        Assert.Equal(speed, PlayerVar.MoveSpeed);
        // Gravity grows with the square of the speed and is 20 at speed 15: speed 18 gives 324 ×
        // 20 / 225 = 28.8, speed 21 gives 39.2, and speed 23 about 47.02.
        Assert.Equal(speed * speed * 20 / 225, JumpGlideVar.Gravity, 3);
        Assert.Equal(lives, PlayerVar.Life);
        Assert.Equal(lives.ToString(), Play.Text("LifeText"));
        foreach (string name in new[] { "HeroMark1", "HeroMark2", "HeroMark3" })
        {
            // Only the given car's mark may be active.
            Assert.Equal(name == mark, Play.Object(name).active);
        }
    }

    [Fact]
    public void PlayOpensTheShopWhoseStartRunsTheIntro()
    {
        Play.Boot();
        Play.Do("click Button_PlayGame");
        Assert.True(Shown("StoreGUI"));
        Assert.False(Shown("StartGUI"));

        // After the store's start and 4.5 s, the playing screen is up with the camera's intro
        // clip. Control comes only at 4.6 s, and the camera follows the hero from 5.0 s.
        Play.Do("click Button_Store_Start", "wait 4.5");
        Assert.True(Shown("PlayingGUI"));
        Assert.Equal("Camera_Start", Play.Get<Animation>("MainCamera").lastPlayed);
        Assert.False(Alive());
        Play.Do("wait 0.1");
        Assert.True(Alive());
        SmoothFollow follow = Play.Get<SmoothFollow>("MainCamera");
        Assert.Null(follow.target);
        Play.Do("wait 0.4");
        Assert.Same(Hero(), follow.target);

        BoxCollider pause = Play.Get<BoxCollider>("Button_Pause");
        Assert.False(pause.enabled);
        // The pause button's collider switches on 6 s after the start. It is still off at 5.9 s,
        // so this click does nothing, and it is on at 6.0 s.
        Play.Do("click Button_Pause", "wait 0.9");
        Assert.False(Shown("PauseGUI"));
        Assert.False(pause.enabled);
        Play.Do("wait 0.1");
        Assert.True(pause.enabled);
        Play.Do("click Button_Pause");
        Assert.True(Shown("PauseGUI"));
        Assert.Equal("3", Play.Text("LifeText"));
        Assert.Empty(Engine.Exceptions);

        // A scene loaded to run again runs the intro at once, the pause button off until 6 s.
        Play.Boot(runAgain: true);
        Assert.True(Shown("PlayingGUI"));
        Assert.False(Play.Get<BoxCollider>("Button_Pause").enabled);
        Play.Do("wait 6.2");
        Assert.True(Alive());
        Assert.True(Play.Get<BoxCollider>("Button_Pause").enabled);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheCarRunsSteersJumpsLandsAndScores()
    {
        Play.Boot();
        // Sensitivity scales steering: axis 0.5 × 15 × 1.5 = 11.25 units sideways in one second.
        GlobalVariables.SensitivityValue = 1.5f;
        Play.StartRun();
        Play.Do("axis Horizontal 0.5");
        Vector3 from = Hero().position;
        int score = Number("SoreText");
        Play.Do("wait 1", "axis Horizontal 0");
        Vector3 to = Hero().position;
        Assert.Equal(18f + 0.6f, to.z - from.z, 2);
        Assert.Equal(0.5f * 15 * 1.5f, to.x - from.x, 2);
        Assert.InRange(Number("SoreText") - score, 1858, 1862);

        Play.Do("press Jump");
        Assert.Equal("Jump", Hero().animation.lastPlayed);
        float top = 0;
        string landing = null;
        // Forty frames of 1/30 s, about 1.33 s, cover the whole jump. The peak is tracked, and the
        // clip is caught on the first frame back at height 0.
        for (int i = 0; i < 40; i++)
        {
            // Jump is pressed again in the air, which must not lift the car further.
            if (i == 10)
            {
                Play.Do("press Jump");
            }
            Engine.Step(1f / 30f);
            top = Mathf.Max(top, Hero().position.y);
            if (landing == null && top > 0 && Hero().position.y == 0)
            {
                landing = Hero().animation.lastPlayed;
            }
        }
        // The peak stays between 2.6 and 3.05 even with the second press at frame 10.
        Assert.InRange(top, 2.6f, 3.05f);
        Assert.Equal(0f, Hero().position.y);
        // The landing clip, then the run clip again.
        Assert.Equal("DownGround", landing);
        Assert.Equal("Run", Hero().animation.lastPlayed);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CoinsInReachAreCollectedAndABoughtMagnetPullsTheRestForTenSeconds()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedPropMagnet, new[] { true });
        Play.Boot(true);
        Play.StartRun();
        // In reach: up to 1 above the car's height, on its line.
        List<GameObject> ahead = RoadCoins().Where(c => c.transform.position.z < Hero().position.z + 18).ToList();
        List<GameObject> reach = ahead.Where(c => c.transform.position.y <= 1).ToList();
        Play.Do("wait 1");
        Assert.NotEmpty(reach);
        Assert.All(ahead, c => Assert.Equal(!reach.Contains(c), c.active));
        Assert.Equal(reach.Count, Number("GoldText"));

        GameObject effect = CharacterControl.instance.PlayerEffectVar.PropMagnet;
        Renderer[] rings = effect.transform.Cast<Transform>().Select(t => t.renderer).ToArray();
        // This is the expected total after the magnet: the coins collected so far plus every coin
        // still on the road, since all of them must be pulled in.
        int gold = Number("GoldText") + RoadCoins().Count;
        Spawn("Item_Magnet");
        Play.Do("trigger MagnetPickup");
        Assert.False(Play.Object("MagnetPickup").active);
        Assert.True(MyCoin.isInMagnet);
        Assert.True(effect.active);
        var blinks = new List<float>();
        // Frames 2 to 299 stamp each frame with frame / 30 s. The rings are first seen off near 7
        // s, the magnet still holds just before 10 s and is gone 0.1 s later, with the rings left
        // on.
        for (int frame = 2; frame < 300; frame++)
        {
            Engine.Step(1f / 30f);
            if (!rings[0].enabled)
            {
                blinks.Add(frame / 30f);
            }
        }
        Assert.True(blinks.Count > 20);
        Assert.InRange(blinks.Min(), 6.9f, 7.1f);
        Assert.True(MyCoin.isInMagnet);
        Assert.Empty(RoadCoins());
        Assert.Equal(gold, Number("GoldText"));
        Play.Do("wait 0.1");
        Assert.False(MyCoin.isInMagnet);
        Assert.False(effect.active);
        Assert.All(rings, r => Assert.True(r.enabled));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AHitCostsALifeTheHeroRevivesAndWithNoLivesLeftTheRunEnds()
    {
        Play.Boot();
        Play.StartRun();
        Spawn("Item_BarrierJump");
        GameObject barrier = Play.Object("Barrier");
        Play.Do("trigger Barrier");
        // A barrier hit takes one of the three lives and removes that barrier.
        Assert.Equal("2", Play.Text("LifeText"));
        Assert.False(barrier.active);
        float z = Hero().position.z;
        float hit = Time.time;
        // Each change of the Revive label is recorded. The hero is alive again 3.5 s after the
        // hit, at the same z.
        var countdown = new List<string> { Play.Text("Revive") };
        while (!Alive())
        {
            Engine.Step(1f / 30f);
            if (Play.Text("Revive") != countdown.Last())
            {
                countdown.Add(Play.Text("Revive"));
            }
        }
        Assert.Equal(new[] { "", "3", "2", "1", "" }, countdown);
        Assert.Equal(3.5f, Time.time - hit, 1);
        Assert.Equal(z, Hero().position.z);
        Play.Do("wait 0.5");
        // Moving again at speed 18, 0.5 s adds 9 to z.
        Assert.Equal(z + 9, Hero().position.z, 1);

        // Two road entries and the controller becoming visible place the trains; a train hit takes
        // a life and removes that train.
        Play.Do("trigger RoadEnter", "trigger RoadEnter", "visible TrainController");
        int trains = PlacedTrains();
        Play.Do("trigger TrainBarrier", "wait 4");
        Assert.Equal("1", Play.Text("LifeText"));
        Assert.Equal(trains - 1, PlacedTrains());
        Assert.True(Alive());

        // A hit after the last one changes nothing.
        Play.Do("trigger TrainBarrier", "wait 1", "trigger TrainBarrier", "wait 0.4");
        Assert.Equal("0", Play.Text("LifeText"));
        Assert.Equal("RunDead", Hero().animation.lastPlayed);
        Assert.False(Shown("RoleGUI"));
        Play.Do("wait 0.1");
        // RoleGUI shows between 1.4 and 1.5 s after the hit that left no lives, and the playing
        // screen is then gone.
        Assert.True(Shown("RoleGUI"));
        Assert.False(Shown("PlayingGUI"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AHitTakesTheMagnetAway()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedPropMagnet, new[] { true });
        Play.Boot(true);
        Play.StartRun();
        Spawn("Item_Magnet");
        Spawn("Item_BarrierJump");
        Play.Do("trigger MagnetPickup", "trigger Barrier", "wait 11");
        Assert.False(CharacterControl.instance.PlayerEffectVar.PropMagnet.active);
        Assert.False(MyCoin.isInMagnet);
    }

    [Fact]
    public void ABoughtRocketFliesTenSecondsAtFortyThroughBarriersAndLands()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedPropRocket, new[] { true });
        Play.Boot(true);
        Play.StartRun();
        Spawn("Item_Rocket");
        Spawn("Item_BarrierJump");
        RocketManager rocket = RocketManager.instance;
        Play.Do("trigger RocketPickup");
        Assert.False(Play.Object("RocketPickup").active);
        // The rocket rises in ST_UP at the normal speed, reaching 4.9 at 1.2 s. By 1.3 s it is in
        // ST_FLY, holding flyHeight at speed 40.
        Assert.True(rocket.TestState(RocketManager.ST_UP));
        Play.Do("wait 1.2");
        Assert.Equal(4.9f, Hero().position.y, 1);
        Assert.Equal(18f, PlayerVar.MoveSpeed);
        Play.Do("wait 0.1");
        Assert.True(rocket.TestState(RocketManager.ST_FLY));
        Assert.Equal("RocketFly", Hero().animation.lastPlayed);
        Assert.InRange(Hero().position.y, rocket.flyHeight, rocket.flyHeight + 0.2f);
        Assert.Equal(40f, PlayerVar.MoveSpeed);
        // A barrier hit in flight costs no life and does not stop the hero, who covers 40 units in
        // the next second.
        Play.Do("trigger Barrier");
        float z = Hero().position.z;
        Play.Do("wait 1");
        Assert.Equal(40f, Hero().position.z - z, 1);
        Assert.Equal("3", Play.Text("LifeText"));
        Assert.True(Alive());

        // ST_FLY ends between 10.1 and 10.3 s after the pickup. In ST_DOWN the landing clip plays
        // and the pause button is off until ST_OVER, which is reached within 1.5 s with the hero
        // back on the ground at speed 18.
        Play.Do("wait 8.8");
        Assert.True(rocket.TestState(RocketManager.ST_FLY));
        Play.Do("wait 0.2");
        Assert.True(rocket.TestState(RocketManager.ST_DOWN));
        Assert.Equal("RocketEnd", Hero().animation.lastPlayed);
        Assert.False(Play.Get<BoxCollider>("Button_Pause").enabled);
        Play.Do("wait 1.5");
        Assert.True(rocket.TestState(RocketManager.ST_OVER));
        Assert.Equal(0f, Hero().position.y);
        Assert.True(Play.Get<BoxCollider>("Button_Pause").enabled);
        z = Hero().position.z;
        Play.Do("wait 1");
        Assert.Equal(18f, Hero().position.z - z, 1);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PauseFreezesResumeCountsDownRestartAndMenuAndTheScreenLock()
    {
        Play.Boot();
        Play.StartRun();
        Play.Do("click Button_Pause");
        Assert.True(Shown("PauseGUI"));
        Assert.False(Shown("PlayingGUI"));
        // Pause stops time, so the wait before Resume moves nothing. Resume restores time scale 1
        // with a countdown that reaches "1" at 2.9 s, and control returns by 3.1 s.
        Assert.Equal(0f, Time.timeScale);
        float z = Hero().position.z;
        Play.Do("wait 1", "click Button_Resume", "wait 2.9");
        Assert.Equal(z, Hero().position.z);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("PlayingGUI"));
        Assert.Equal("1", Play.Text("Revive"));
        Play.Do("wait 0.2");
        Assert.True(Alive());
        Assert.True(Hero().position.z > z);

        // Restart from pause resets the hero to z -30 and the score to 0, and leaves time running.
        Play.Do("click Button_Pause", "click Button_Pause_Restart");
        Assert.False(Shown("PauseGUI"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-30f, Hero().position.z);
        Assert.Equal("0", Play.Text("SoreText"));
        // The pause button is off during the new run's intro.
        Play.Do("wait 1", "click Button_Pause");
        Assert.False(Shown("PauseGUI"));
        Play.Do("wait 5.2");
        Assert.True(Alive());

        // The screen-lock pause freezes the hero but keeps the playing screen, and its start runs
        // the same countdown as Resume.
        Play.Do("send GUI ScreenLockPause");
        z = Hero().position.z;
        Play.Do("wait 1");
        Assert.Equal(z, Hero().position.z);
        Assert.True(Shown("PlayingGUI"));
        Play.Do("send GUI ScreenLockStart", "wait 2.9");
        Assert.Equal("1", Play.Text("Revive"));
        Play.Do("wait 0.2");
        Assert.True(Hero().position.z > z);

        // Going to the menu from pause resets the hero to z -30, where it stays.
        Play.Do("click Button_Pause", "click Button_Start");
        Assert.True(Shown("StartGUI"));
        Assert.False(Shown("PauseGUI"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-30f, Hero().position.z);
        Play.Do("wait 1");
        Assert.Equal(-30f, Hero().position.z);
        // The car stands tilted 10 in the menu, and a restart tilts it 10 from level again.
        Assert.Equal(10f, Hero().rotation.eulerAngles.x, 2);
        Play.Do("send MainCamera RestartGame");
        Assert.Equal(10f, Hero().rotation.eulerAngles.x, 2);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GameOverSavesAndShowsTheRecordsAddsTheCoinsAndLeadsOn()
    {
        PlayerPrefs.DeleteAll();
        // The best score is seeded too high to beat, while the most coins of 1 and the farthest
        // distance of 5 are beaten by this run.
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerBestScore, new[] { 999999 });
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerMostCoins, new[] { 1 });
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerFarthestDistance, new[] { 5 });
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new[] { 100 });
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalDistance, new[] { 1000 });
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalLap, new[] { 3 });
        Play.Boot(true);
        int wallet = Number("CoinText");
        Play.StartRun();
        Play.Do("wait 1");
        int coins = Number("GoldText");
        GameOver();
        Assert.True(Shown("RoleGUI"));
        int meters = Number("ResultDistance");
        Assert.Equal(coins, Number("ResultCoins"));
        Assert.True(coins > 1 && meters > 5);
        // The best score and lap count keep their seeds, the best coins and distance take this
        // run's values, and the totals add them: 100 + coins and 1000 + meters.
        var records = new Dictionary<string, int>
        {
            { GlobalVariables.PlayerBestScore, 999999 }, { GlobalVariables.PlayerMostCoins, coins },
            { GlobalVariables.PlayerFarthestDistance, meters }, { GlobalVariables.PlayerTotalCoins, 100 + coins },
            { GlobalVariables.PlayerTotalDistance, 1000 + meters }, { GlobalVariables.PlayerTotalLap, 3 },
        };
        foreach (var record in records)
        {
            Assert.Equal(record.Value, PlayerPrefsX.GetIntArray(record.Key)[0]);
        }
        // The labels are named after the records and must show the same values in the same order.
        Assert.Equal(records.Values.Select(v => v.ToString()), new[] { "PlayerBestScore", "PlayerMostCoins", "PlayerFarthestDistance", "PlayerTotalCoins", "PlayerTotalDistance", "PlayerToatlLap" }.Select(Play.Text));
        // The run's coins are also added to the menu wallet under PlayerCoin, both saved and
        // shown.
        Assert.Equal(wallet + coins, PlayerPrefsX.GetIntArray("PlayerCoin")[0]);
        Assert.Equal(wallet + coins, Number("CoinText"));

        // GameOverRestart starts a new run from z -30 with the 6 s intro.
        Play.Do("send GUI GameOverRestart");
        Assert.False(Shown("RoleGUI"));
        Assert.True(Shown("PlayingGUI"));
        Assert.Equal(-30f, Hero().position.z);
        Play.Do("wait 6.2");
        Assert.True(Alive());

        GameOver();
        // GameOverToCover returns to the start screen; below, RoleShop opens the store and leaves
        // the hero not alive.
        Play.Do("send GUI GameOverToCover");
        Assert.True(Shown("StartGUI"));
        Assert.False(Shown("RoleGUI"));

        Play.StartRun();
        GameOver();
        Play.Do("click Button_RoleShop");
        Assert.True(Shown("StoreGUI"));
        Assert.False(Shown("RoleGUI"));
        Assert.False(Alive());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OwnedMotorsAreSelectedWithTheirSpeedGravityAndLives()
    {
        PlayerPrefs.DeleteAll();
        // 25000 coins pay for Motor2 (5000, leaving 20000) and Motor3 (20000, leaving 0);
        // selecting an owned car later costs nothing.
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new[] { 25000 });
        Play.Boot(true);
        Play.Do("click Button_PlayGame");
        AssertCar(18, 3, "HeroMark1");
        Play.Do("click Motor2");
        AssertCar(21, 4, "HeroMark2");
        Assert.Equal("20000", Play.Text("StoreCoin"));
        Play.Do("click Motor3");
        AssertCar(23, 5, "HeroMark3");
        Play.Do("click Motor2");
        AssertCar(21, 4, "HeroMark2");
        Play.Do("click Motor1");
        AssertCar(18, 3, "HeroMark1");
        Assert.Equal(0, PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0]);

        // The chosen car is carried into the run: 5 lives, HeroSelect's third child as the Player
        // object, and 23 units of z in one second.
        Play.Do("click Motor3", "click Button_Store_Start", "wait 6.2");
        Assert.Equal("5", Play.Text("LifeText"));
        Assert.Same(Play.Object("HeroSelect").transform.GetChild(2), Hero());
        float z = Hero().position.z;
        Play.Do("wait 1");
        Assert.Equal(23f, Hero().position.z - z, 1);
        Assert.Empty(Engine.Exceptions);
    }
}

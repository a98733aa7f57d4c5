using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TrackTests
{
    [Fact]
    public void RoadEnterRecyclesTheOldestPieceAddsTheNextCountsLapsAndStartsTrains()
    {
        Play.Boot();
        MyTrainController trains = Play.Get<MyTrainController>("TrainController");
        // RoadSettings.xml: city, Factory, tielu, tielu, gangkou, Tunnel, yewai; the start piece
        // and the city are laid at boot, each trigger adds the next edge to edge.
        string[] pieces = { "Land_Start", "Land_City", "Land_Factory", "Land_TieLu1", "Land_TieLu2", "Land_GangKou", "Land_Tunnel", "Land_YeWai", "Land_City" };
        float[] z = { 0, 100, 200, 297.38f, 392.14f, 489.52f, 589.52f, 689.52f, 789.52f };
        Assert.Equal(100, Piece("Land_City").transform.position.z);
        Assert.False(trains.IsProducing());
        for (int i = 2; i < pieces.Length; i++)
        {
            Play.Do("trigger RoadEnter");
            RoadSetting added = Piece(pieces[i]);
            Assert.True(added.visible);
            Assert.Equal(z[i], added.transform.position.z, 2);
            RoadSetting recycled = Piece(pieces[i - 2]);
            Assert.Equal(2000, recycled.transform.position.y);
            Assert.False(recycled.visible);
            // The lap counts when the list wraps back to its first entry.
            Assert.Equal(i == 8 ? 1 : 0, LRoadManager.CurLap);
            // The first rail piece starts the producer at its near edge; the second leaves it.
            Assert.Equal(i >= 3, trains.IsProducing());
        }
        Assert.Equal(297.38f - 94.76f / 2, trains.transform.position.z, 2);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ItemPointsPickByLapCoinsLayOutBoardsThinAndTheBoxDrops()
    {
        Play.Boot();
        // Coins a 0, b -1000 and the jump barrier a 0, b 1500, out of 1000: on CurLap 0 the coins
        // always win, on CurLap 3 the barrier does.
        Chances(Point("Land_Factory", 0), "Item_Coins", 0, -1000, "Item_BarrierJump", 0, 1500);
        Chances(Point("Land_GangKou", 0), "Item_Coins", 0, -1000, "Item_BarrierJump", 0, 1500);
        Chances(Point("Land_Factory", 1), "FactoryBox", 1000, 0);
        Chances(Point("Land_TieLu1", 0), "Item_Coins", 1000, 0, "CoinRect", 1000, 0);
        // A raised point keeps the grid at its own height above the point.
        Point("Land_TieLu1", 0).transform.localPosition += Vector3.up;
        LCoinCircle circle = Point("Land_TieLu1", 1).transform.FindChild("CoinCircle").GetComponent<LCoinCircle>();
        circle.showLeftUp = false;
        circle.showRightDown = false;
        Chances(circle.transform.parent.gameObject, "Item_Coins", 1000, 0, "CoinCircle", 1000, 0);
        foreach (string land in new string[] { "Land_Factory", "Land_GangKou", "Land_Tunnel" })
        {
            Chances(Point(land, 2), "Item_Boards", 1000, 0);
        }

        Play.Do("trigger RoadEnter");
        Assert.True(Item("Land_Factory", 0, "Item_Coins").active);
        Assert.False(Item("Land_Factory", 0, "Item_BarrierJump").active);
        Boards("Land_Factory", 0, -1.4f, 1.4f);
        // The box waits 8 high over its spot (z 200) until the hero is within 30 on z.
        Transform box = Item("Land_Factory", 1, "FactoryBox").transform;
        Assert.Equal(new Vector3(0, 8, 200), box.position);
        Play.StartRun();
        Play.Do("wait 8");
        Assert.True(200 - Play.Object("Player").transform.position.z > 30);
        Assert.Equal(8, box.position.y);
        Play.Do("wait 3");
        Assert.Equal(new Vector3(0, 0, 200), box.position);

        Play.Do("trigger RoadEnter");
        Transform rect = Item("Land_TieLu1", 0, "CoinRect").transform;
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(new Vector3(-0.5f + 0.5f * (i % 3), 0.5f, -0.7f + 0.7f * (i / 3)), rect.GetChild(i).localPosition);
        }
        Transform holder = circle.transform.FindChild("Circle");
        Assert.False(holder.FindChild("Left").FindChild("Up").GetChild(0).gameObject.active);
        Assert.True(holder.FindChild("Left").FindChild("Down").GetChild(0).gameObject.active);
        Assert.True(holder.FindChild("Right").FindChild("Up").GetChild(0).gameObject.active);
        Assert.False(holder.FindChild("Right").FindChild("Down").GetChild(0).gameObject.active);

        Play.Do("trigger RoadEnter");
        LRoadManager.CurLap = 3;
        Play.Do("trigger RoadEnter");
        Assert.False(Item("Land_GangKou", 0, "Item_Coins").active);
        Assert.True(Item("Land_GangKou", 0, "Item_BarrierJump").active);
        Boards("Land_GangKou", -0.7f, 0.7f);
        LRoadManager.CurLap = 5;
        Play.Do("trigger RoadEnter");
        Boards("Land_Tunnel", 0);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TrainGroupsAreLaidWhenTheProducerIsSeenMoveTowardTheHeroAndParkOncePassed()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Play.Boot();
        }
        finally
        {
            Console.SetOut(console);
        }
        // TestForReadXml logs each group's type and level, then each column's (empty) text.
        string n = Environment.NewLine;
        Assert.Contains(n + "1" + n + "1" + n + n + n + n + "2" + n + "1" + n + n + n + "1" + n + "2" + n + n + n + n + "3" + n + "2" + n + n, log.ToString());

        Play.StartRun();
        Play.Do("trigger RoadEnter", "trigger RoadEnter");
        MyTrainController producer = Play.Get<MyTrainController>("TrainController");
        Assert.Equal(250, producer.transform.position.z, 2);
        Assert.Empty(Laid());
        // Seed 1 picks the first group of TrainsConfig.xml: three columns trainWide 1.4 apart.
        UnityEngine.Random.seed = 1;
        Play.Do("visible TrainController");
        List<MyTrain> laid = Laid();
        Assert.Equal(4, laid.Count);
        // Seed 1 also rolls the coin line (15 in 100) onto three of the ten rooms.
        int lines = Train(laid[0], -1.4f, 255, 3, false, true, false)
            + Train(laid[1], -1.4f, 280, 2, false, false, true)
            + Train(laid[2], 0, 270, 1, true, false, false)
            + Train(laid[3], 1.4f, 255, 4, false, true, true);
        Assert.Equal(3, lines);
        // The boards shown roll their coins too (over 50 in 100).
        Transform[] boards = { laid[0].transform.FindChild("TrainBoard"), laid[3].transform.FindChild("TrainBoard"),
            laid[1].transform.FindChild("TrainBoardTail"), laid[3].transform.FindChild("TrainBoardTail") };
        Assert.Contains(boards, b => b.FindChild("coins").gameObject.active);
        Assert.Equal(300, producer.transform.position.z, 2);

        // The moving train waits until the hero is within 50, then comes toward him.
        Play.Do("wait 11.5");
        Assert.True(270 - Play.Object("Player").transform.position.z > 50);
        Assert.Equal(270, laid[2].transform.position.z, 2);
        Play.Do("wait 1");
        Assert.True(laid[2].transform.position.z < 265);
        Assert.Equal(255, laid[0].transform.position.z, 2);
        Play.Do("wait 6");
        foreach (MyTrain train in laid)
        {
            Assert.True(train.isWaiting);
            Assert.Equal(MyTrain.initTrainPos, train.transform.position);
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ARestartParksTheLastRunsTrainsAndLaysTheStartPieceItemsAtTheStart()
    {
        Play.Boot();
        Chances(Point("Land_Start", 0), "FactoryBox", 1000, 0);
        Chances(Point("Land_Start", 1), "Item_Coins", 1000, 0, "CoinRect", 1000, 0);
        Play.StartRun();
        Play.Do("trigger RoadEnter", "trigger RoadEnter", "visible TrainController");
        List<MyTrain> laid = Laid();
        Assert.NotEmpty(laid);
        Assert.Equal(2000, Piece("Land_Start").transform.position.y);
        // Lap after lap, with no group passed yet, the pool of 25 runs out: a group takes what is free.
        for (int i = 0; i < 47; i++)
        {
            Play.Do(i % 9 < 2 ? "visible TrainController" : "trigger RoadEnter");
        }
        laid = Laid();
        Assert.Equal(25, laid.Count);
        Assert.Empty(Engine.Exceptions);

        Play.Do("click Button_Pause", "click Button_Pause_Restart");
        Assert.All(laid, train => Assert.Equal(MyTrain.initTrainPos, train.transform.position));
        Assert.Empty(Laid());
        Assert.Equal(new Vector3(0, 8, 10), Item("Land_Start", 0, "FactoryBox").transform.position);
        foreach (Transform coin in Item("Land_Start", 1, "CoinRect").transform)
        {
            Assert.Equal(0.5f, coin.position.y);
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void HintShowsNearingAnObstacleHidesPastItAndIsRemembered()
    {
        Play.Boot();
        // Both start-piece points (z 10 and 35) get a jump barrier, laid again as a restart does.
        Chances(Point("Land_Start", 0), "Item_BarrierJump", 1000, 0);
        Chances(Point("Land_Start", 1), "Item_BarrierJump", 1000, 0);
        LRoadManager.instance.InitRoads();
        GameObject hint = Play.Object("GuiderJumpGUI");
        Play.Do("click Button_PlayGame", "click Button_Store_Start", "wait 5");
        Assert.True(CharacterControl.instance.m_IsAlive);
        Assert.False(hint.active);
        Play.Do("wait 1.2");
        float z = Play.Object("Player").transform.position.z;
        Assert.InRange(z, 10 - 25, 10);
        Assert.True(hint.active);
        Assert.False(PlayerPrefs.HasKey("Barrier_Jump"));
        // Past the first barrier by more than 2: hidden and saved, so nearing the second (z 35)
        // does not show it again.
        Play.Do("wait 1");
        Assert.InRange(Play.Object("Player").transform.position.z, 12, 35 - 10);
        Assert.False(hint.active);
        Assert.Equal(1, PlayerPrefsX.GetIntArray("Barrier_Jump")[0]);
        Assert.Empty(Engine.Exceptions);
    }

    static RoadSetting Piece(string name)
    {
        return Play.Get<RoadSetting>(name);
    }

    static GameObject Point(string land, int index)
    {
        return Piece(land).transform.FindChild("LPoints").GetChild(index).gameObject;
    }

    static GameObject Item(string land, int point, string name)
    {
        return Point(land, point).transform.FindChild(name).gameObject;
    }

    /// <summary>Sets a and b of the named items of a point (name, a, b, ...); the others get none.</summary>
    static void Chances(GameObject point, params object[] items)
    {
        foreach (Transform child in point.transform)
        {
            LItem.ItemConfiguration c = child.GetComponent<LItem>().configration;
            c.a = 0;
            c.b = 0;
            for (int i = 0; i < items.Length; i += 3)
            {
                if ((string)items[i] == child.name)
                {
                    c.a = (int)items[i + 1];
                    c.b = (int)items[i + 2];
                }
            }
        }
    }

    /// <summary>The boards shown at point 2 of a piece stand at these x; the others are parked.</summary>
    static void Boards(string land, params float[] x)
    {
        Transform boards = Item(land, 2, "Item_Boards").transform.FindChild("Boards");
        for (int i = 0; i < 3; i++)
        {
            Transform board = boards.GetChild(i);
            Assert.Equal(i < x.Length, board.gameObject.active);
            Assert.Equal(i < x.Length ? new Vector3(x[i], 0, 0) : new Vector3(1000, 1000, -1000), board.localPosition);
        }
    }

    /// <summary>The pooled trains in use, in the order they were taken.</summary>
    static List<MyTrain> Laid()
    {
        List<MyTrain> laid = new List<MyTrain>();
        foreach (GameObject go in Engine.Objects)
        {
            if (go.name == "Train" && !go.GetComponent<MyTrain>().isWaiting)
            {
                laid.Add(go.GetComponent<MyTrain>());
            }
        }
        return laid;
    }

    /// <summary>
    /// A laid train: its spot, RoomNum rooms 5 apart and the rest parked, the board 5 before it
    /// and the tail board after its last room, or parked. Returns the coin lines shown, each 4
    /// above a shown room.
    /// </summary>
    static int Train(MyTrain train, float x, float z, int rooms, bool moving, bool board, bool tail)
    {
        Assert.Equal(new Vector3(x, 0, z), train.transform.position);
        Assert.Equal(rooms, train.RoomNum);
        Assert.Equal(moving, train.MovingTrain);
        int lines = 0;
        for (int i = 0; i < 6; i++)
        {
            Transform room = train.transform.FindChild("TrainRoom" + i);
            Assert.Equal(i < rooms, room.localPosition == new Vector3(0, 0, 5 * i));
            Transform coins = room.FindChild("LinearCoins");
            if (coins.gameObject.active)
            {
                Assert.True(i < rooms);
                Assert.Equal(new Vector3(0, 4, 0), coins.localPosition);
                lines++;
            }
        }
        Assert.Equal(board ? z - 5 : -1000, train.transform.FindChild("TrainBoard").position.z, 2);
        Assert.Equal(tail ? z + 7.109087f + 5 * (rooms - 1) : -1000, train.transform.FindChild("TrainBoardTail").position.z, 2);
        return lines;
    }
}

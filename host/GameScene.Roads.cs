using UnityEngine;

public static partial class GameScene
{
    /// <summary>
    /// "LandsManager" with the start piece and the area groups ControlLands hands out. Each piece:
    /// RoadSetting, an "LPoints" child (LPoint) with item points along z, and a "RoadEnter"
    /// trigger near its start. ControlLands comes before LRoadManager on the object: its Start
    /// lifts every piece away, then LRoadManager.Start places the ones in use.
    /// </summary>
    static void BuildRoads(MyTrainController trains)
    {
        GameObject lands = Make("LandsManager", null);
        lands.AddComponent<ControlLands>();
        lands.AddComponent<LRoadManager>().trainController = trains;

        GameObject start = Make("Start", lands);
        GameObject land = Piece("Land_Start", start, 100, RoadSetting.RoadType.Normal, false);
        ItemPoint(land.transform.FindChild("LPoints").gameObject, 10, false);
        ItemPoint(land.transform.FindChild("LPoints").gameObject, 35, false);

        foreach (string area in new string[] { "City", "Factory", "GangKou", "TieLu", "Tunnel", "YeWai" })
        {
            GameObject group = Make(area, lands);
            group.AddComponent<LandsSelect>();
            if (area == "TieLu")
            {
                // Two rail pieces, since a train run spans two rail segments in a row.
                RailPiece("Land_TieLu1", group);
                RailPiece("Land_TieLu2", group);
                continue;
            }
            GameObject piece = Piece("Land_" + area, group, 100, RoadSetting.RoadType.Normal, true);
            GameObject points = piece.transform.FindChild("LPoints").gameObject;
            for (int i = -1; i <= 1; i++)
            {
                ItemPoint(points, 25 * i, false);
            }
        }
    }

    static void RailPiece(string name, GameObject group)
    {
        GameObject piece = Piece(name, group, 94.76f, RoadSetting.RoadType.TrainLand, true);
        GameObject points = piece.transform.FindChild("LPoints").gameObject;
        ItemPoint(points, -20, true);
        ItemPoint(points, 20, true);
    }

    static GameObject Piece(string name, GameObject group, float size, RoadSetting.RoadType type, bool enter)
    {
        GameObject piece = Make(name, group);
        piece.AddComponent<Renderer>();
        RoadSetting setting = piece.AddComponent<RoadSetting>();
        setting.RoadSize = size;
        setting.roadType = type;
        Make("LPoints", piece).AddComponent<LPoint>();
        if (enter)
        {
            GameObject roadEnter = Make("RoadEnter", piece, 0, 0, -size * 0.5f + 1);
            roadEnter.AddComponent<LColliderRoadEnter>();
            roadEnter.AddComponent<BoxCollider>();
        }
        return piece;
    }

    /// <summary>
    /// An item point: every direct child carries an LItem, the coin patterns too (they are
    /// chosen through Item_Coins). Chances are out of 1000, a + b * (lap - 1); CurLap is 0 on
    /// the first lap, so coins start at 570 and thin out while obstacles grow. Rail points only
    /// give coins.
    /// </summary>
    static void ItemPoint(GameObject points, float z, bool rail)
    {
        GameObject point = Make("ItemPoint", points, 0, 0, z);
        point.AddComponent<LItemPoint>();
        LItem coins = Item<LItem>("Item_Coins", point, rail ? 700 : 550, rail ? 0 : -20);
        coins.coins = new Coins[] { CoinRect("CoinRect", point, 3, 3, 400), CoinRect("CoinLine", point, 6, 1, 350), CoinCircle(point, 250) };
        if (rail)
        {
            return;
        }
        Barrier(Item<LItem>("Item_BarrierJump", point, 100, 10), BarrierNames.Barrier_Jump, BarrierDirectTypes.Jump);
        Barrier(Item<LItem>("Item_BarrierGlide", point, 70, 10), BarrierNames.Barrier_Glide, BarrierDirectTypes.Glide);
        Barrier(Item<LItem>("Item_BarrierWave", point, 60, 10), BarrierNames.Barrier_Wave, BarrierDirectTypes.Wave);

        GameObject boards = Make("Boards", Item<LItem>("Item_Boards", point, 60, 0).gameObject);
        boards.AddComponent<LBoard>();
        for (int i = 0; i < 3; i++)
        {
            Make("Board", boards).AddComponent<BoxCollider>();
        }

        LFactoryBox box = Item<LFactoryBox>("FactoryBox", point, 40, 5);
        GameObject boxBarrier = Make("BoxBarrier", box.gameObject, 0, 0.5f, 0);
        boxBarrier.AddComponent<LColliderBarrier>().shouldBeRecursivedObject = box.gameObject;
        boxBarrier.AddComponent<BoxCollider>();

        GameObject rocket = Make("RocketPickup", Item<LItem>("Item_Rocket", point, 30, 0).gameObject, 0, 0.5f, 0);
        rocket.AddComponent<LRocket>();
        rocket.AddComponent<BoxCollider>();
        GameObject magnet = Make("MagnetPickup", Item<LItem>("Item_Magnet", point, 30, 0).gameObject, 0, 0.5f, 0);
        magnet.AddComponent<PropMagnet>();
        magnet.AddComponent<BoxCollider>();
    }

    static T Item<T>(string name, GameObject point, int a, float b) where T : LItem
    {
        T item = Make(name, point).AddComponent<T>();
        item.configration.a = a;
        item.configration.b = b;
        item.coins = new Coins[0];
        return item;
    }

    /// <summary>The obstacle of a barrier item, with its new-player hint.</summary>
    static void Barrier(LItem item, BarrierNames key, BarrierDirectTypes direct)
    {
        GameObject barrier = Make("Barrier", item.gameObject, 0, 0.5f, 0);
        barrier.AddComponent<LColliderBarrier>();
        barrier.AddComponent<BoxCollider>();
        NewPlayerGuide guide = barrier.AddComponent<NewPlayerGuide>();
        guide.BarrierNamesKey = key;
        guide.BarrierDirectType = direct;
    }

    /// <summary>A grid of rows x cols coins at height 0.5, laid out by LCoinRect.Create.</summary>
    static LCoinRect CoinRect(string name, GameObject point, int rows, int cols, int chance)
    {
        LCoinRect rect = Item<LCoinRect>(name, point, chance, 0);
        rect.rowNum = rows;
        rect.colNum = cols;
        for (int i = 0; i < rows * cols; i++)
        {
            Coin(rect.gameObject, 0, 0.5f, 0);
        }
        return rect;
    }

    /// <summary>An arc of coins: holder, then "Left"/"Right" halves, each with "Up"/"Down" coins.</summary>
    static LCoinCircle CoinCircle(GameObject point, int chance)
    {
        LCoinCircle circle = Item<LCoinCircle>("CoinCircle", point, chance, 0);
        GameObject holder = Make("Circle", circle.gameObject);
        foreach (string side in new string[] { "Left", "Right" })
        {
            GameObject half = Make(side, holder);
            float s = side == "Left" ? -1 : 1;
            GameObject up = Make("Up", half);
            Coin(up, 0, 1.5f, s * 1);
            Coin(up, 0, 1.8f, s * 0.3f);
            GameObject down = Make("Down", half);
            Coin(down, 0, 0.5f, s * 3);
            Coin(down, 0, 1.0f, s * 2);
        }
        return circle;
    }
}

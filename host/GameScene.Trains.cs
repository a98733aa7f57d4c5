using UnityEngine;

public static partial class GameScene
{
    /// <summary>
    /// The train prefab and its producer. There are no prefab assets: the prefab is an active
    /// scene object parked at MyTrain.initTrainPos (its MyTrain.Start must have run in every copy
    /// before the copy is placed); MyTrainController.Start copies it into its pool of "Train"s.
    /// </summary>
    static MyTrainController BuildTrains()
    {
        GameObject train = Make("TrainPrefab", null);
        train.transform.position = MyTrain.initTrainPos;
        train.AddComponent<MyTrain>();
        TrainBoard("TrainBoard", train, 0, 0, -5);
        TrainBoard("TrainBoardTail", train, 0, 3.560163f, 7.109087f);
        for (int i = 0; i < 6; i++)
        {
            GameObject room = Make("TrainRoom" + i, train, 0, 0, 5 * i);
            room.AddComponent<MyTrainRoom>();
            GameObject coins = Make("LinearCoins", room, 0, 4, 0);
            coins.AddComponent<CreateLinearCoin>();
            for (int c = 0; c < 4; c++)
            {
                Coin(coins, 0, 0, -1.5f + c);
            }
        }
        GameObject barrier = Make("TrainBarrier", train, 0, 1, -2.5f);
        barrier.AddComponent<LColliderBarrier>().shouldBeRecursivedObject = train;
        barrier.AddComponent<BoxCollider>();

        GameObject producer = Make("TrainController", null);
        MyTrainController controller = producer.AddComponent<MyTrainController>();
        controller.train = train;
        controller.trainWide = 1.4f;
        producer.AddComponent<TestForReadXml>();
        return controller;
    }

    /// <summary>A boarding ramp with its row of coins.</summary>
    static void TrainBoard(string name, GameObject train, float x, float y, float z)
    {
        GameObject board = Make(name, train, x, y, z);
        GameObject coins = Make("coins", board, 0, 0.5f, 0);
        board.AddComponent<MyTrainBoard>().coins = coins;
        for (int c = 0; c < 3; c++)
        {
            Coin(coins, 0, 0.8f * c, -1 + c);
        }
    }
}

using UnityEngine;

public static partial class GameScene
{
    /// <summary>
    /// The scene the project's own test scripts run in (`dotnet run --project host -- tests`):
    /// Test1 on "Cube" with Test3 watching it, Test2 and TestParentAndChild under parents, a
    /// TestScrollView item, Parent/Child, and DotTest steering a CharacterController through
    /// corners C0..C2 after passing "Target".
    /// </summary>
    public static void BuildSceneTests()
    {
        Make("Cube", null).AddComponent<Test1>();
        Make("Watcher", null).AddComponent<Test3>();
        Make("Test2", Make("Test2Parent", null, 0, 1, 0), 0, 1, 0).AddComponent<Test2>();
        Make("TestParentAndChild", Make("Holder", null, 5, 0, 0), 1, 0, 0).AddComponent<TestParentAndChild>();
        Make("ScrollItem", null).AddComponent<TestScrollView>();
        Make("Walker", null).AddComponent<Child>();

        GameObject car = Make("DotCar", null);
        car.AddComponent<CharacterController>();
        DotTest dot = car.AddComponent<DotTest>();
        dot.MoveSpeed = 5;
        dot.oneTrans = Make("Target", null, 0, 0, 10).transform;
        dot.TransCorner = new Transform[]
        {
            Make("C0", null, 0, 0, 10).transform,
            Make("C1", null, 10, 0, 10).transform,
            Make("C2", null, 10, 0, 20).transform,
        };
    }
}

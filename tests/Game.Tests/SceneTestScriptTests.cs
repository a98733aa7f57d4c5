/*
 * Boots the scene test scripts with the console captured, runs the engine in chunks and checks the
 * timed effects. One object detaches and another reattaches to holders, a cube turns on and off
 * about every 3 s, and a car follows dots and then stops. The text the scripts print, including a
 * scroll item's click, is also checked. The console is restored in finally before the captured log
 * is searched.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTestScriptTests
{
    [Fact]
    public void TestScriptsToggleReparentPrintAndSteer()
    {
        var printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        try
        {
            Host.BootSceneTests();
            // Woken by the first frame: Test2 has left its parent. There is no player to trigger with.
            string shown = Play.Do("trigger Cube", "show");
            Assert.Contains("no active object Player", shown);
            Assert.Contains("Test2 (0.00, 2.00, 0.00) parent none", shown);
            Assert.Contains("TestParentAndChild (6.00, 0.00, 0.00) parent Holder", shown);
            GameObject cube = Play.Object("Cube");
            Transform test2 = Play.Object("Test2").transform;
            Transform detacher = Play.Object("TestParentAndChild").transform;

            // At 0.5 s, Test2 is still unparented at (0,2,0) and TestParentAndChild is still held.
            // By 2 s the cube is off and the detacher is loose at (6,0,0). By 7 s both are
            // reparented, with Test2 at local (0,1,0).
            Engine.Run(0.5f);
            Assert.Null(test2.parent);
            Assert.Equal(new Vector3(0, 2, 0), test2.position);
            Assert.NotNull(detacher.parent);
            Play.Object("ScrollItem").SendMessage("OnClick");

            Engine.Run(1.5f);
            Assert.False(cube.active);
            Assert.Null(detacher.parent);
            Assert.Equal(new Vector3(6, 0, 0), detacher.position);

            Engine.Run(5f);
            Assert.Equal("Test2Parent", test2.parent.name);
            Assert.Equal("Holder", detacher.parent.name);
            Assert.Equal(new Vector3(0, 1, 0), test2.localPosition);

            // The cube then turns on at 10.5 s, off at 13.5 s and on again at 16.5 s.
            Engine.Run(3.5f);
            Assert.True(cube.active);
            Engine.Run(3f);
            Assert.False(cube.active);
            Engine.Run(3f);
            Assert.True(cube.active);

            // DotTest: straight on to the target, then along C0->C1 and C1->C2, stopping past C2.
            Vector3 car = Play.Object("DotCar").transform.position;
            Assert.True(car.x > 9f && car.x < 11f && car.z >= 20f && car.z < 21f, car.ToString());
            Engine.Run(1f);
            // One more second leaves the car exactly where it was.
            Assert.Equal(car, Play.Object("DotCar").transform.position);
            Assert.Empty(Engine.Exceptions);
        }
        finally
        {
            Console.SetOut(console);
        }
        string log = printed.ToString();
        Assert.Contains("scroll view item be clicked", log);
        // Carriage returns are stripped so the three printed lines match in order with either line
        // ending.
        Assert.Contains("Child\nparent walk\nChild walk", log.Replace("\r", ""));
        Assert.Contains("enable", log);
    }
}

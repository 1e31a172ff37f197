/*
 * Plays the directions, table and hello scenes through Play, which clears the static grid and task
 * instances before each build, then checks sprites, UI text and console output frame by frame.
 */
using System;
using System.IO;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The test scenes, played as stubs/Player plays them.
/// </summary>
public class TestSceneTests
{
    [Fact]
    public void HoldingRightCyclesTheDirectionsAndLightsOneSphere()
    {
        Play.Start("directions");
        string[] Lit = { "UP", "RIGHT", "DOWN", "LEFT" };
        int[,] Spheres = { { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };
        // Each step waits out the 0.5 s delay: three frames of 0.2 s.
        for (int Frame = 0; Frame <= 12; ++Frame)
        {
            // The expected direction index for each frame: frame 0 gives 2/3 = 0 (UP), frames 1–3
            // give 1 (RIGHT), 4–6 DOWN, 7–9 LEFT, and 10–12 give 4, which % 4 wraps back to UP.
            int Direction = (Frame + 2) / 3 % 4;
            Assert.Equal(Lit[Direction], Play.Find<Text>().text);
            for (int Sphere = 0; Sphere < 4; ++Sphere)
                Assert.Equal(Sphere == Direction ? "o" : null, Play.At(Spheres[Sphere, 0], Spheres[Sphere, 1]));
            Assert.Equal("o", Play.At(0, 0));
            Play.Lines("right");
        }
    }

    [Fact]
    public void TheTableBlanksEveryPieceWhenItStarts()
    {
        Play.Build("table");
        for (int x = 0; x < 7; ++x)
            Assert.Equal((x + 1).ToString(), Play.At(x, 0));
        // Build runs no frame, so the digits still show; only after two frames is each piece
        // expected as ".".
        Play.Lines("", "");
        for (int x = 0; x < 7; ++x)
            Assert.Equal(".", Play.At(x, 0));
    }

    [Fact]
    public void HelloLogsHelloWorldOnceWhenTheSceneStarts()
    {
        TextWriter Before = Console.Out;
        StringWriter Log = new StringWriter();
        Console.SetOut(Log);
        try
        {
            Play.Start("hello");
            Play.Lines("", "");
        }
        finally
        {
            // Restoring in finally keeps a failed run from leaving Console redirected for later
            // tests.
            Console.SetOut(Before);
        }
        // Start's frame plus two more must yield exactly one line.
        Assert.Equal("Hello World" + Environment.NewLine, Log.ToString());
    }
}

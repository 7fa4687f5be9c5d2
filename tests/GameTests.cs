/*
 * Checks the sample scene end to end: xUnit builds a new GameTests for each test, and its
 * constructor empties the static scene list, rebuilds the scene with Program.Scene and sends
 * console output to a StringWriter. Each test then steps Engine.Frame in 0.125 s frames and
 * compares the player x, the camera x and the score text, or the captured console text, with fixed
 * values.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    System.IO.StringWriter output = new();
    Player player;

    public GameTests()
    {
        GameObject.scene.Clear();
        player = Program.Scene();
        System.Console.SetOut(output);
    }

    (float, float, string) Frames(int count, params KeyCode[] keys)
    {
        // Every one of the count frames holds the same keys; with no keys given, no key is held.
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.125f, keys);
        }
        return (player.transform.position.x, Object.FindObjectOfType<Camera>().transform.position.x, Object.FindObjectOfType<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void WalkMovesTheCameraBetweenTheBounds()
    {
        Frames(1, KeyCode.D);
        Assert.Equal((1f, 0.5f, "0"), Frames(1, KeyCode.RightArrow));
        Frames(1, KeyCode.A);
        Assert.Equal((-4.5f, -4.5f, "1"), Frames(10, KeyCode.LeftArrow));
    }

    [Fact]
    public void JumpLandsAndWaitsASecond()
    {
        Frames(8, KeyCode.Space);
        Assert.True(player.transform.position.y > 1);
        // 20 frames of 0.125 s add up to 2.5 s of game time.
        Frames(20);
        Assert.Equal(0f, player.transform.position.y);
        Frames(1, KeyCode.Space);
        Assert.Equal("!!!\n!!!\n", output.ToString());
    }

    [Fact]
    public void CoinsScoreAndTheLastPlaysDone()
    {
        Frames(6, KeyCode.D);
        Assert.Equal((-2f, -3f, "2"), Frames(10, KeyCode.A));
        Assert.Equal("Collision\nsound: play\nCollision\nsound: one shot\n", output.ToString());
    }

    [Fact]
    public void CoinsTurnEveryFrame()
    {
        Frames(2);
        // Precision 3 rounds both values to three decimals before comparing them.
        Assert.Equal(0.0872f, Object.FindObjectOfType<Coin>().transform.rotation.x, 3);
    }

    [Fact]
    public void ZonesStopAndStartTheCamera()
    {
        Assert.Equal((3f, 2f, "1"), Frames(6, KeyCode.D));
        Assert.Equal((-6f, -5.5f, "2"), Frames(18, KeyCode.A));
        Assert.EndsWith("Here\n", output.ToString());
    }
}

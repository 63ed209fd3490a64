/*
 * Drives the level through Level.Play with typed input, or through Level.Layout and Engine.Frame
 * directly, then checks object positions in Engine.Scene and the status lines Play prints. Both
 * paths start with Layout, whose Engine.Reset clears the previous test's scene, keys and requests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is shared, so these tests run one after another in one class.
public class GameTests
{
    /// <summary>
    /// Play writes two lines for each input line: every object's position, then HP, score and
    /// scene.
    /// </summary>
    static string Run(string input)
    {
        StringWriter output = new StringWriter();
        Level.Play(new StringReader(input), output);
        return output.ToString();
    }

    /// <summary>
    /// Positions of every object with this name, in scene order; an empty string when there is
    /// none.
    /// </summary>
    static string Where(string name)
    {
        return string.Join(" ", Engine.Scene.Where(g => g.name == name).Select(g => g.transform.position));
    }

    static void Frames(int count, params KeyCode[] held)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(held);
        }
    }

    [Fact]
    public void MoveStepsOnBothAxesAtTheClampedSpeed()
    {
        // The first line is one frame holding D and W; the second is two frames holding A.
        Run("D W\n2 A\n");
        Assert.Equal("(-0.05, 0.05, 0.00)", Where("Player"));
        // Twice the frame rate takes twice the frames to go as far.
        Level.Layout();
        // This is set after Layout because Reset puts back 60 frames a second.
        Time.deltaTime = 1f / 120f;
        Frames(2, KeyCode.D);
        Assert.Equal("(0.05, 0.00, 0.00)", Where("Player"));
    }

    [Fact]
    public void CameraFollowsThePlayerAtItsDepth()
    {
        Run("3 S D\n");
        Assert.Equal("(0.15, -0.15, -40.00)", Where("Camera"));
    }

    [Fact]
    public void EachArrowPressFiresOneBulletThatFliesWithItsWaveForTwoSeconds()
    {
        Level.Layout();
        Frames(20, KeyCode.D, KeyCode.W);
        Frames(2, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow);
        Frames(39);
        string flown = "(3.00, 1.00, 0.00) (1.00, 3.00, 0.00) (1.00, -1.00, 0.00) (-1.00, 1.00, 0.00)";
        Assert.Equal(flown, Where("Bullet(Clone)"));
        Assert.Equal(flown, Where("Sound(Clone)"));
        Frames(79);
        Assert.Equal(8, Engine.Scene.Count(g => g.name.EndsWith("(Clone)")));
        // One more frame removes every remaining clone.
        Frames(1);
        Assert.DoesNotContain(Engine.Scene, g => g.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void BulletThatTouchesTheWallLeavesALightForTwoSeconds()
    {
        Level.Layout();
        Engine.Frame(KeyCode.RightArrow);
        Frames(59);
        // An empty string means no light has been made yet.
        Assert.Equal("", Where("Light(Clone)"));
        Frames(1);
        Assert.Equal("(2.50, 0.00, -2.00)", Where("Light(Clone)"));
        Assert.Equal("", Where("Bullet(Clone)") + Where("Sound(Clone)"));
        Frames(119);
        Assert.NotEqual("", Where("Light(Clone)"));
        Frames(1);
        Assert.Equal("", Where("Light(Clone)"));
    }

    [Theory]
    [InlineData("60 W", "NormalLevel")]
    [InlineData("60 A", "Easy")]
    [InlineData("60 S", "YouWinScreen")]
    [InlineData("60 D", "-")]
    [InlineData("60 D W", "-")]
    public void GoalsLoadTheirScenes(string input, string scene)
    {
        // TrimEnd drops the final newline, so EndsWith checks the last status line.
        Assert.EndsWith("scene " + scene, Run(input).TrimEnd());
    }

    [Fact]
    public void PlayerStartsWithFiveHP()
    {
        Assert.EndsWith("HP 5  score 0  scene -", Run("\n").TrimEnd());
    }

    [Fact]
    public void TitleMenuStartsReturnsToTitleAndQuits()
    {
        string[] lines = Run("start\ntitle\nquit\nD\n").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // Each input line adds two output lines, so lines[1] and lines[3] are the statuses after
        // start and title.
        Assert.EndsWith("scene Test", lines[1]);
        Assert.EndsWith("scene TitleScene", lines[3]);
        Assert.True(Engine.QuitAsked);
        // Quit stops the loop before "D" is read, so there are three input lines' worth of output
        // and the player never moves.
        Assert.Equal(6, lines.Length);
        Assert.Equal("(0.00, 0.00, 0.00)", Where("Player"));
    }
}

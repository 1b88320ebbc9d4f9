/*
 * Drives Program.Run with lists of command lines, as a player would type them. Each test then
 * checks the captured console output: one state line per command, plus the lines the game scripts
 * and stubs print, such as "play Shot", Debug.Log messages and opened URLs. Play points
 * Console.Out at a new StringWriter, so each call's output starts empty. The engine stubs,
 * however, stay static between calls.
 */
using System;
using System.IO;
using Xunit;

// Chaque test part de la scène 0 et tape des commandes à l'hôte, comme un joueur ; une seule classe : les tests passent l'un après l'autre
public class GameTests
{
    static string Play(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    /// <summary>
    /// TrimEnd drops the final newline, so the last element is the state line printed after the
    /// last command.
    /// </summary>
    static string LastLine(string output) => output.TrimEnd().Split('\n')[^1];

    [Fact]
    public void MenuPlayOpensTheGameAndQuitEnds()
    {
        Assert.Contains("Play\nscene 1: Player (0, -4) 1, Ball (0, 2) 1, HUD (0, 0) 1\n", Play("click BtnPlay"));
        // Only one state line follows "Quit": the run stops before the second command is read, so
        // the menu stays in scene 0.
        Assert.Equal("scene 0: Menu (0, 0) 1\nQuit\nscene 0: Menu (0, 0) 1\n", Play("click BtnQuit", "click BtnPlay"));
    }

    [Fact]
    public void ArrowsWalkAndTurnThePlayer()
    {
        var output = Play("click BtnPlay", "key RightArrow 10", "key LeftArrow 10");
        // The number after the position is scale x. This line is checked somewhere in the output,
        // while the next check looks at the final state after walking left.
        Assert.Contains("Player (1, -4) -1 stand", output);
        Assert.StartsWith("scene 1: Player (0, -4) 1 stand", LastLine(output));
    }

    [Fact]
    public void SpaceShootsOnlyStanding()
    {
        var output = Play("click BtnPlay", "key Space 12");
        // Splitting on the marker yields one more piece than there are occurrences, so this counts
        // two shots in 12 frames of holding Space.
        Assert.Equal(2, output.Split("play Shot").Length - 1);
        Assert.EndsWith("1 shot, Ball (0, 2) 2, HUD (0, 0) 1, bullet(Clone) (0, -1.8) 1, bullet(Clone) (0, -3) 1", LastLine(output));

        output = Play("click BtnPlay", "key RightArrow Space 20");
        Assert.DoesNotContain("play Shot", output);
    }

    [Fact]
    public void BulletHitsTheBallOrVanishesAboveTheTop()
    {
        var output = Play("click BtnPlay", "key Space 6", "wait 25");
        // Debug.Log writes to the same redirected console, so the scripts' log lines appear
        // between state lines.
        Assert.Contains("90\nHit\n", output);
        Assert.DoesNotContain("bullet", LastLine(output));

        // With the ball moved to x = 5, the bullet at x = 0 never overlaps it. The extra one-frame
        // wait separates the state where the bullet sits at y = 5 from the next one, where it is
        // gone.
        output = Play("click BtnPlay", "move Ball 5 2", "key Space 6", "wait 40", "wait 1");
        Assert.Contains("bullet(Clone) (0, 5) 1", output);
        Assert.DoesNotContain("bullet", LastLine(output));
        Assert.DoesNotContain("Hit", output);
        Assert.DoesNotContain("90", output);
    }

    [Fact]
    public void TenHitsWinAndNextOpensTheEndPage()
    {
        var output = Play("click BtnPlay", "key Space 60", "wait 30", "click BtnNext");
        // The end page address is the line printed by the OpenURL stub, placed between the Win
        // scene state and the Next click.
        Assert.Contains("10\nHit\n0\nHit\nscene 3: Win (0, 0) 1\nhttp://localhost:3000/End\nNext\n", output);
    }

    [Fact]
    public void BallTouchingThePlayerLosesAndRestartPlaysAgain()
    {
        // Moving the ball onto the player's position overlaps their colliders within that single
        // frame, which loads the Lose scene.
        var output = Play("click BtnPlay", "move Ball 0 -4", "click BtnRestart");
        Assert.Contains("scene 2: Lose (0, 0) 1\nRestart\nscene 1: Player (0, -4) 1, Ball (0, 2) 1, HUD (0, 0) 1\n", output);
    }

    [Fact]
    public void PanelTogglesFpsAndPosition()
    {
        var output = Play("click BtnPlay", "key RightArrow 10", "click FPS", "wait 30", "click Position", "click FPS", "click Position");
        var lines = output.TrimEnd().Split('\n');
        // The last five lines belong to, in order, click FPS, wait 30, click Position, click FPS
        // and click Position. OnGUI label texts follow " | ", and once both are toggled off, no
        // label part remains.
        Assert.EndsWith("HUD (0, 0) 1 | 0", lines[^5]);
        Assert.EndsWith("HUD (0, 0) 1 | 50", lines[^4]);
        Assert.EndsWith("HUD (0, 0) 1 | 50 1 -4", lines[^3]);
        Assert.EndsWith("HUD (0, 0) 1 | 1 -4", lines[^2]);
        Assert.EndsWith("HUD (0, 0) 1", lines[^1]);
    }
}

/*
 * Drives the example's scene through Play.LoadScene and Play.RunLine, then checks what the scripts
 * leave behind: the labels of the last OnGUI, the ball and paddle transforms, and lines written to
 * the console. Start reloads the scene and sends Console output to a fresh StringWriter, so sound,
 * OpenURL and Quit lines can be searched afterwards. The helpers chain frame counts and Space
 * presses to step through the menus, and Place sets an object's position directly so a case can
 * begin at a chosen point. All of this is static state, which works because xUnit runs one class's
 * tests one after another.
 */
using System;
using System.IO;
using Xunit;

// Plays through the example's scene and the stand-in's frame loop, as the program joins them.
public class PlayTests
{
    /// <summary>
    /// All labels of the last OnGUI joined by line breaks, for Equal and Contains checks.
    /// </summary>
    private static string Labels { get { return string.Join("\n", UnityEngine.GUI.labels); } }

    // Left and right points, as the HUD draws them.
    private static string Score { get { return UnityEngine.GUI.labels[1] + ":" + UnityEngine.GUI.labels[2]; } }

    private static StringWriter Start(bool iphone = false, bool exhibitionVersion = true)
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Play.LoadScene(iphone, exhibitionVersion);
        // One frame sends Start, so the scripts are set up before the test's first check.
        Play.RunLine("1");
        return log;
    }

    // From the intro screen to a running ball.
    private static void ToGame()
    {
        Play.RunLine("100");
        Play.RunLine("1 Space");
        Continue();
    }

    // From a menu message, past PRESS A KEY, into the game.
    private static void Continue()
    {
        Play.RunLine("101");
        Play.RunLine("1 Space");
    }

    // The left paddle stays down while the ball runs past it.
    private static void Miss()
    {
        string score = Score;
        // Holds DownArrow a frame at a time until either score label changes, giving up after 1000
        // frames.
        for (int i = 0; i < 1000 && Score == score; i++) Play.RunLine("1 DownArrow");
    }

    private static void RightScores()
    {
        Continue();
        Miss();
    }

    private static void LeftScores()
    {
        Continue();
        // At (19,10) the ball already overlaps the right edge box, which spans x 19 to 20, and
        // sits 1.5 from the right paddle's centre, too far to touch it, so one frame ends the
        // rally.
        Place(Play.ball, 19, 10);
        Play.RunLine("1");
    }

    private static void Place(UnityEngine.Component o, float x, float y)
    {
        o.transform.position = new UnityEngine.Vector3(x, y, 0);
    }

    private static UnityEngine.Vector3 BallStep()
    {
        UnityEngine.Vector3 before = Play.ball.transform.position;
        Play.RunLine("1");
        return new UnityEngine.Vector3(Play.ball.transform.position.x - before.x, Play.ball.transform.position.y - before.y, 0);
    }

    [Fact]
    public void StartShowsTheIntroThenTheLaunchPoint()
    {
        Start();
        Assert.Equal("THE BEST ALWAYS WIN!", Labels);
        Play.RunLine("100");
        Play.RunLine("1 Space");
        Assert.Equal("0:1", Score);
    }

    [Fact]
    public void MenusLeadToTheGameAndEscapeLeadsBackOrQuits()
    {
        StringWriter log = Start();
        Play.RunLine("100");
        Assert.Contains("CLICK TO PLAY THIS GAME-ART-PROJECT.", Labels);
        Play.RunLine("1 Space");
        Assert.Contains("THE SAME CHANCE FOR EVERYONE!", Labels);
        Play.RunLine("130");
        Assert.Contains("PRESS A KEY", Labels);
        Play.RunLine("1 Space");
        Play.RunLine("10");
        Assert.True(Play.ball.transform.position.x < -1);

        Play.RunLine("1 Escape");
        Assert.Equal("THE BEST ALWAYS WIN!", Labels);
        ToGame();
        // At 19.2 pixels per unit this click lies about 0.6 left of and 19 below the centre, and
        // it returns to the intro as Esc did.
        Play.RunLine("1 click:500,20");
        Assert.Equal("THE BEST ALWAYS WIN!", Labels);
        Play.RunLine("1 Escape");
        Assert.False(UnityEngine.Application.quitRequested);

        // Reloading with exhibition off makes Esc quit, and the log ends with the two lines
        // Application writes.
        log = Start(exhibitionVersion: false);
        Play.RunLine("1 Escape");
        Assert.True(UnityEngine.Application.quitRequested);
        Assert.EndsWith("OpenURL: http://discriminationpong.example/?action=quit\nQuit\n", log.ToString());
    }

    [Fact]
    public void BallTurnsAtWallsAndPaddlesAndSteepensOffCentre()
    {
        StringWriter log = Start();
        ToGame();
        // The ball's box meets the top wall once y passes 17.5, half of each height below the
        // wall's 18.5.
        Place(Play.ball, 0, 17);
        Play.RunLine("10");
        Assert.True(Play.ball.transform.position.y < 17.3f);
        Assert.Contains("sound: soundWall\n", log.ToString());

        // At -16.3 the ball is 1.2 from the left paddle's centre and meets it once that distance
        // falls under 1.
        Place(Play.ball, -16.3f, 0);
        Play.RunLine("30");
        UnityEngine.Vector3 step = BallStep();
        Assert.True(step.x > 0);
        // A hit level with the paddle's centre comes back at slope 0.5.
        Assert.Equal(0.5f, Math.Abs(step.y / step.x), 3);
        Assert.Contains("sound: soundPadBlack\n", log.ToString());

        Place(Play.ball, 16.3f, 1.5f);
        Play.RunLine("5");
        step = BallStep();
        Assert.True(step.x < 0);
        // Placed 1.5 above the right paddle's starting height, the ball leaves three times as
        // steep, at slope 1.5.
        Assert.Equal(1.5f, Math.Abs(step.y / step.x), 3);
        Assert.Contains("sound: soundPad\n", log.ToString());
    }

    [Fact]
    public void MissedBallsScoreUntilNinePointsWinAndTheNextGameKeepsHistory()
    {
        Start();
        ToGame();
        Miss();
        Assert.Equal("0:2", Score);
        Assert.Contains("NEXT DISCRIMINATION TYPE:\nPADDLE: NOT EVERYTHING IS SOLID!", Labels);
        LeftScores();
        Assert.Equal("1:2", Score);
        Assert.Contains("NEXT DISCRIMINATION TYPE:\nSPEED: IT'S A CHALLENGE!", Labels);

        // Levels go on from 9 to 0, here on a left point and in the next game on a right one.
        for (int point = 3; point <= 7; point++) RightScores();
        LeftScores();
        LeftScores();
        Assert.Equal("3:7", Score);
        Assert.Contains("NEXT DISCRIMINATION TYPE:\nFAIRPLAY: IT'S THE EXCEPTION", Labels);
        RightScores();
        RightScores();
        Assert.Equal("3:9", Score);
        Assert.Contains("RIGHT  PLAYER HAS WON.\nLEFT PLAYER WORK HARDER!", Labels);

        Play.RunLine("201");
        Play.RunLine("1 Space");
        ToGame();
        Assert.Equal("0:0", Score);
        // labels[0] keeps the last game's result "3:9" after the score resets to 0:0.
        Assert.Equal("3:9\n", UnityEngine.GUI.labels[0]);
        Assert.Contains("...................\n0:1  (3:9)", Labels);
        Miss();
        for (int point = 2; point <= 8; point++) RightScores();
        Assert.Equal("0:8", Score);
        Assert.Contains("TYPE: FAIRPLAY: IT'S THE EXCEPTION", Labels);
    }

    [Fact]
    public void LevelsSizeSlowAndShakeThePaddles()
    {
        Start();
        Assert.Equal(3, Play.paddleA.transform.localScale.y);
        Assert.Equal(2.25f, Play.paddleB.transform.localScale.y);
        ToGame();
        Miss();
        RightScores();
        RightScores();
        Assert.Contains("MONEY: BUY AN EXTRA!", Labels);
        Continue();

        Place(Play.ball, -16.3f, Play.paddleB.transform.position.y);
        float farthest = -20;
        for (int i = 0; i < 1000 && Score == "0:4"; i++)
        {
            Play.RunLine("1");
            farthest = Math.Max(farthest, Play.ball.transform.position.x);
        }
        Assert.InRange(farthest, 2, 10);
        Assert.Equal("0:5", Score);

        // The next ball starts with the start step and speed again.
        Continue();
        BallStep();
        // The second step of the new ball is checked against NewBall's -0.2 in x.
        Assert.Equal(-0.2f, BallStep().x, 3);
        Miss();
        Assert.Contains("BIG, WILD - BUT UNCONTROLLED!", Labels);
        Place(Play.paddleB, -17.5f, 0);
        Play.RunLine("10");
        Assert.NotEqual(0, Play.paddleB.transform.position.y);
    }

    [Fact]
    public void KeysMoveThePaddlesWithinTheField()
    {
        Start();
        Play.RunLine("5 W UpArrow");
        // Five frames show 1.5 per frame for the right paddle and 2 for the left.
        Assert.Equal(7.5f, Play.paddleA.transform.position.y);
        Assert.Equal(10, Play.paddleB.transform.position.y);
        Play.RunLine("20 W UpArrow");
        // Twenty-five frames would carry both far past the top; both stop at 16.75, and likewise
        // at -16.75 below.
        Assert.Equal(16.75f, Play.paddleA.transform.position.y);
        Assert.Equal(16.75f, Play.paddleB.transform.position.y);
        Play.RunLine("30 S DownArrow");
        Assert.Equal(-16.75f, Play.paddleA.transform.position.y);
        Assert.Equal(-16.75f, Play.paddleB.transform.position.y);

        Play.paddleA.specialBlackFlags = true;
        Play.RunLine("1 W");
        Play.RunLine("1 S");
        // With specialBlackFlags set, W then S ends 1.5 above -16.75, and one frame of G brings it
        // back.
        Assert.Equal(-15.25f, Play.paddleA.transform.position.y);
        Play.RunLine("1 G");
        Assert.Equal(-16.75f, Play.paddleA.transform.position.y);
    }

    [Fact]
    public void FingersMoveThePaddlesOnAnIPhone()
    {
        Start(iphone: true);
        Play.RunLine("100");
        Play.RunLine("4 touch:700,700");
        // At 19.2 pixels per unit, screen y 700 is about 16.5 world units above centre and y 100
        // about 14.8 below; four frames move the paddles 6 and 2 toward the first, and the second
        // brings both back to 0.
        Assert.Equal(6, Play.paddleA.transform.position.y);
        Assert.Equal(2, Play.paddleB.transform.position.y);
        Assert.Contains("USE FINGERS ON RIGHT AND LEFT SIDE TO CONTROL PADDLES! [X]", Labels);
        Assert.DoesNotContain("<W> & <S>", Labels);
        Play.RunLine("4 touch:700,100");
        Assert.Equal(0, Play.paddleA.transform.position.y);
        Assert.Equal(0, Play.paddleB.transform.position.y);
    }

    [Fact]
    public void BallOutsideTheFieldIsRelaunchedWithNoPoint()
    {
        Start();
        ToGame();
        Place(Play.ball, -16.3f, 1.3f);
        Play.RunLine("20");
        // At x 30 the ball is beyond every box, so no trigger fires and no point is scored.
        Place(Play.ball, 30, 0);
        Play.RunLine("1");
        Assert.Equal(0, Play.ball.transform.position.x);
        Assert.Equal(0, Play.ball.transform.position.y);
        Assert.Equal("0:1", Score);
        // The step after relaunch is NewBall's (-0.2, 0.1), not the one the paddle hit gave it.
        UnityEngine.Vector3 step = BallStep();
        Assert.Equal(-0.2f, step.x, 3);
        Assert.Equal(0.1f, step.y, 3);
    }
}

/*
 * Plays whole matches in the three match modes. Each test makes a music object and a tagged mode
 * object, gives the mode a level list and lets it pick levels. It then loads the picked levels and
 * plays rounds by triggering a finish line with the winning player. Results are read back from the
 * P1Score and P2Score texts, the mode's point fields and the scene the host ends up on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MatchModeTests : HostTest
{
    /// <summary>
    /// Eight distinct names. The best-of-11 test relies on there being exactly eight when it checks
    /// that its first eight picks are all of them in some order.
    /// </summary>
    static readonly string[] Levels = { "level1", "level2", "level3", "level4", "level5", "level6", "level7", "level8" };

    /// <summary>A finish line of a level, with its two win panels.</summary>
    public static lvl_WinScript Finish()
    {
        // The box collider is what Host.Trigger fires against in PlayRound, and both win panels
        // start hidden.
        lvl_WinScript finish = Scenes.Make("finish", typeof(BoxCollider2D), typeof(lvl_WinScript)).GetComponent<lvl_WinScript>();
        finish.winScreen1 = Scenes.Hidden();
        finish.winScreen2 = Scenes.Hidden();
        finish.roundWinSound = Scenes.Sound();
        return finish;
    }

    /// <summary>The level the mode loaded: the winner runs into the finish.</summary>
    static Level PlayRound(bool player1Wins)
    {
        // The score texts and the finish are made after the level. One frame passes before the
        // trigger so the new objects have started, and a second frame lets the win take effect
        // before the caller reads the scores.
        Level level = new Level();
        Scenes.Make("P1Score", typeof(Text));
        Scenes.Make("P2Score", typeof(Text));
        lvl_WinScript finish = Finish();
        Host.Frame();
        Host.Trigger(finish.gameObject, player1Wins ? level.player1.gameObject : level.player2.gameObject);
        Host.Frame();
        return level;
    }

    static string Score(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<Text>().text;
    }

    /// <summary>
    /// The music object is made before the mode. The frame afterwards lets the mode start before
    /// the test sets allLevels and calls chosen.
    /// </summary>
    T Mode<T>(string tag) where T : MonoBehaviour
    {
        Scenes.Music();
        T mode = Scenes.Make(tag, typeof(T)).GetComponent<T>();
        Host.Frame();
        return mode;
    }

    [Fact]
    public void BestOutOf5PlaysFiveDifferentLevelsInTurnAndEndsAtThreePoints()
    {
        BestOutOf5Script mode = Mode<BestOutOf5Script>("BOO5");
        mode.allLevels = Levels;
        mode.chosen();
        // chosen picks five different names, all of them from allLevels.
        Assert.Equal(5, mode.selectedLevels.Distinct().Count());
        Assert.Subset(Levels.ToHashSet(), mode.selectedLevels.ToHashSet());

        SceneManager.LoadScene(mode.playNextLevel());
        Host.Frame();
        // Player 1 wins every round, so the P1 text reads 1 and then 2 while P2 stays at 0. Each
        // wait lets the next picked level load before the loop checks Host.Scene.
        for (int round = 1; round <= 2; round++)
        {
            Assert.Equal(mode.selectedLevels[round - 1], Host.Scene);
            Level level = PlayRound(true);
            Assert.Equal(round.ToString(), Score("P1Score"));
            Assert.Equal("0", Score("P2Score"));
            level.control.continueToNextLevel();
            Host.Run(1.35f);
        }
        // The third win reaches three points. The mode resets player1Points and the text to 0 and
        // loads player1_WinScreen instead of a fourth level.
        Assert.Equal(mode.selectedLevels[2], Host.Scene);
        PlayRound(true);
        Assert.Equal(0, mode.player1Points);
        Assert.Equal("0", Score("P1Score"));
        Host.Run(1.35f);
        Assert.Equal("player1_WinScreen", Host.Scene);
        // Unity's bool conversion is false for a destroyed object, so this checks that the mode
        // object outlived the match.
        Assert.True(mode);
    }

    /// <summary>
    /// decideWinner is given the points directly: 2–1 and 1–2 load the leader's screen, and a 1–1
    /// tie loads drawScreen.
    /// </summary>
    [Theory]
    [InlineData(2, 1, "player1_WinScreen")]
    [InlineData(1, 2, "player2_WinScreen")]
    [InlineData(1, 1, "drawScreen")]
    public void DecideWinnerLoadsTheWinnersScreenOrTheDraw(int player1Points, int player2Points, string screen)
    {
        BestOutOf5Script mode = Mode<BestOutOf5Script>("BOO5");
        // A level exists before decideWinner runs, as it does at the end of a played match.
        new Level();
        Host.Frame();
        mode.player1Points = player1Points;
        mode.player2Points = player2Points;
        mode.decideWinner();
        Host.Run(1.35f);
        Assert.Equal(screen, Host.Scene);
    }

    [Fact]
    public void BestOutOf11PlaysEveryLevelThenThreeMoreAndEndsAtSixPoints()
    {
        BestOutOf11Script mode = Mode<BestOutOf11Script>("BOO11");
        mode.allLevels = Levels;
        mode.chosen();
        // The first eight picks are a permutation of the eight levels. Sorting both sides lets the
        // comparison ignore the shuffle.
        Assert.Equal(Levels.OrderBy(l => l), mode.selectedLevels.Take(8).OrderBy(l => l));
        Assert.Subset(Levels.ToHashSet(), mode.selectedLevels.ToHashSet());

        SceneManager.LoadScene(mode.playNextLevel());
        Host.Frame();
        // Player 2 wins five rounds and the score climbs from 1 to 5. The sixth win reaches six
        // points, resets player2Points to 0 and loads player2_WinScreen.
        for (int round = 1; round <= 5; round++)
        {
            Assert.Equal(mode.selectedLevels[round - 1], Host.Scene);
            Level level = PlayRound(false);
            Assert.Equal(round.ToString(), Score("P2Score"));
            level.control.continueToNextLevel();
            Host.Run(1.35f);
        }
        PlayRound(false);
        Assert.Equal(0, mode.player2Points);
        Host.Run(1.35f);
        Assert.Equal("player2_WinScreen", Host.Scene);

        // The same mode object still works after a match. With player2Points back at 0, a 1–0 lead
        // gives player 1's screen.
        new Level();
        Host.Frame();
        mode.player1Points = 1;
        mode.decideWinner();
        Host.Run(1.35f);
        Assert.Equal("player1_WinScreen", Host.Scene);
    }

    [Fact]
    public void EndlessNeverRepeatsTheLastLevelAndHasNoPointLimit()
    {
        InfiniteScript mode = Mode<InfiniteScript>("INF");
        mode.allLevels = Levels;
        mode.chosen();
        // Fifty calls in a row each return a listed level that differs from the one returned just
        // before.
        string last = mode.playNextLevel();
        for (int i = 0; i < 50; i++)
        {
            string next = mode.playNextLevel();
            Assert.NotEqual(last, next);
            Assert.Contains(next, Levels);
            last = next;
        }

        SceneManager.LoadScene(last);
        Host.Frame();
        // Seven straight wins neither end the match nor leave the level list, because this mode
        // has no point limit.
        for (int round = 1; round <= 7; round++)
        {
            Level level = PlayRound(true);
            Assert.Equal(round.ToString(), Score("P1Score"));
            level.control.continueToNextLevel();
            Host.Run(1.35f);
            Assert.Contains(Host.Scene, Levels);
        }

        // decideWinner ends the endless match by hand. Player 1 leads 7–0 from the rounds above,
        // so their screen loads.
        new Level();
        Host.Frame();
        mode.decideWinner();
        Host.Run(1.35f);
        Assert.Equal("player1_WinScreen", Host.Scene);
    }

    [Fact]
    public void ModesWithTooFewLevelsStillGiveLevels()
    {
        // With only two levels on offer for five rounds, every pick still comes from those two.
        BestOutOf5Script bestOf5 = Mode<BestOutOf5Script>("BOO5");
        bestOf5.allLevels = new[] { "level1", "level2" };
        bestOf5.chosen();
        Assert.All(bestOf5.selectedLevels, level => Assert.Contains(level, bestOf5.allLevels));

        // Endless is called here without chosen or a frame. With a single level, the no-repeat
        // rule gives way and the same level comes back twice.
        InfiniteScript endless = Scenes.Make("INF", typeof(InfiniteScript)).GetComponent<InfiniteScript>();
        endless.allLevels = new[] { "level1" };
        Assert.Equal("level1", endless.playNextLevel());
        Assert.Equal("level1", endless.playNextLevel());
    }
}

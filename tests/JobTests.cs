/*
 * Drives the game through text commands (clicks, screen taps, physics hits, waits, a ball leaving)
 * and checks the printed trace, the live scene objects and the saved record's bytes. Each test
 * inherits a fresh start at Home with an empty temporary save folder, and most first click
 * StartGame to reach GamePlay.
 */
using System.IO;
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.OO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, played through the example's scenes and commands.
/// </summary>
public class JobTests : GameTest
{
    /// <summary>
    /// A low throw that lands on Background, then a one-second wait, after which the miss test
    /// shows the round ends and the result panel opens.
    /// </summary>
    private static readonly string[] Miss = { "tap 540 1700", "hit Background", "wait 1" };

    /// <summary>
    /// Single throws when no Text or several carry the name, so a missing or duplicated label fails
    /// here instead of reading the wrong one.
    /// </summary>
    private static string Shown(string name)
    {
        return Object.FindObjectsOfType<Text>().Single(t => t.name == name).text;
    }

    [Fact]
    public void Home_PlaysChipsoundAndBanner_StartsGameAndQuits()
    {
        Assert.Contains("sound Chipsound", Startup);
        Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID Banner Bottom", Startup);

        Assert.Contains("scene GamePlay", Play("click StartGame"));
        Assert.Equal(GameState.OnPlay, GameStateManager.Instance.State);

        // Reloads at Home, as the constructor does, because the StartGame click left the game in
        // GamePlay.
        Scenes.Start();
        Assert.Contains("quit", Play("click QuitGame"));
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void Throw_SendsFrontBallTowardTap_OnlyOnceUntilNextBallStands()
    {
        Play("click StartGame");
        BastketBall first = Object.FindObjectsOfType<BastketBall>().Single();
        Vector3 player = Object.FindObjectsOfType<Player>().Single().transform.position;

        string thrown = Play("tap 800 1400");
        Rigidbody2D body = first.GetComponent<Rigidbody2D>();
        Assert.Contains("torque 6.9", thrown);
        Assert.Contains("sound thrown", thrown);
        // The tap's world point, 5.95 units from the player, sets the direction and 75 force a unit.
        Vector3 tap = Scenes.MainCamera.ScreenToWorldPoint(new Vector3(800, 1400));
        Vector3 toward = new Vector3(tap.x, tap.y) - player;
        // Worked through: a tap 5.95 units away must give a force of about 446.25, compared to one
        // decimal place, while the direction components are compared to three.
        Assert.Equal(toward.magnitude * 75, body.force.magnitude, 1);
        Assert.Equal(toward.normalized.x, body.force.normalized.x, 3);
        Assert.Equal(toward.normalized.y, body.force.normalized.y, 3);

        // The ball already thrown ignores this tap; no new force appears until the next ball
        // stands at the player.
        Assert.DoesNotContain("force", Play("tap 300 1500"));

        Play("wait 1.2");
        BastketBall next = Object.FindObjectsOfType<BastketBall>().Last();
        Assert.NotSame(first, next);
        Assert.Equal(player, next.transform.position);
        Assert.Contains("force", Play("tap 300 1500"));
        Assert.True(next.IsThrow);
    }

    [Fact]
    public void Basket_ScoresOnceRefillsTimerAndPlaysParticles()
    {
        Play("click StartGame", "tap 800 1400", "wait 1");

        // One Score hit sets the score to 1 and refills the timer to its full 15 seconds, within
        // 0.1.
        string scored = Play("hit Score");
        Assert.Equal("1", Scenes.ScoreText.text);
        Assert.InRange(Object.FindObjectsOfType<Timer>().Single().TimeLeft, 14.9f, 15);
        Assert.Contains("particles", scored);
        Assert.Contains("sound successful", scored);

        // The same ball touching Score again adds nothing, so each throw scores at most once.
        Play("hit Score");
        Assert.Equal("1", Scenes.ScoreText.text);
    }

    [Fact]
    public void StarBonus_DoublesTheBasket()
    {
        // StarBonus touched before Score makes that basket count 2 instead of 1.
        Play("click StartGame", "tap 800 1400", "hit StarBonus", "hit Score");

        Assert.Equal("2", Scenes.ScoreText.text);
    }

    [Fact]
    public void Miss_EndsRoundAfterDelay_SavesOnlyAHigherScore()
    {
        // Right after the Background hit the panel is still hidden; the round ends only after the
        // delay.
        Play("click StartGame", "tap 800 1400", "hit Score", "wait 1.2", "tap 540 1700", "hit Background");
        Assert.False(Scenes.GameOverPanel.active);

        string ended = Play("wait 1");
        Assert.True(Scenes.GameOverPanel.active);
        Assert.True(Scenes.Blur.enabled);
        Assert.Contains("animation AnimPanelResult", ended);
        Assert.Equal(GameState.OnPause, GameStateManager.Instance.State);
        Assert.Equal("1", Shown("EndScore"));
        Assert.Equal("1", Shown("HighestScore"));
        // Worked through: the seeded record is 0, 9, 0; scoring 1 beats the saved 0, so the first
        // value becomes 1 and the other two are kept.
        Assert.Equal(new[] { 1, 9, 0 }, Record());
        Assert.DoesNotContain("force", Play("tap 800 1400"));

        // A score equal to the best leaves the file as it was.
        WriteRecord(1, 5, 0);
        Play("click Restart", "tap 800 1400", "hit Score", "wait 1.2");
        Play(Miss);
        Assert.True(Scenes.GameOverPanel.active);
        Assert.Equal(new[] { 1, 5, 0 }, Record());
    }

    [Fact]
    public void Timer_EndsRoundOnce()
    {
        Play("click StartGame", "tap 800 1400", "hit Score", "wait 14.9");
        Assert.False(Scenes.GameOverPanel.active);

        // At 14.9 seconds the timer still runs; 0.2 more crosses 15 and ends the round.
        string ended = Play("wait 0.2");
        Assert.True(Scenes.GameOverPanel.active);
        Assert.Contains("animation AnimPanelResult", ended);
        Assert.Equal(new[] { 1, 9, 0 }, Record());

        // With a changed record, a second GAME_OVER posted directly must neither replay the panel
        // animation nor save, so a round ends only once.
        WriteRecord(0, 5, 0);
        string again = Printed(() => EventManager.Instance.PostNotification(EVENT_TYPE.GAME_OVER, null));
        Assert.DoesNotContain("animation", again + Play("wait 1"));
        Assert.Equal(new[] { 0, 5, 0 }, Record());
    }

    [Fact]
    public void Restart_ReloadsRoundAndDropsOldListeners()
    {
        Play("click StartGame");
        Play(Miss);
        Assert.True(Scenes.GameOverPanel.active);

        Assert.Contains("scene GamePlay", Play("click Restart"));
        Assert.Equal("0", Scenes.ScoreText.text);
        Assert.False(Scenes.GameOverPanel.active);
        Assert.Equal(GameState.OnPlay, GameStateManager.Instance.State);

        string scored = Play("tap 800 1400", "hit Score");
        Assert.Equal("1", Scenes.ScoreText.text);
        // A single particles line shows the previous round's listeners were dropped on reload and
        // do not react as well.
        Assert.Equal(1, Count(scored, "particles"));
    }

    [Fact]
    public void Exit_ReturnsHomeWithTheSameManagers()
    {
        // Captured before playing so the check after Exit compares instances, not just types.
        Object[] managers = { EventManager.Instance, GameStateManager.Instance, SoundManager.Instance, GameDataManager.Instance };
        Play("click StartGame");
        Play(Miss);

        Assert.Contains("scene Home", Play("click Exit"));
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.Equal(GameState.OnPlay, GameStateManager.Instance.State);
        Assert.Equal(managers, new Object[] { EventManager.Instance, GameStateManager.Instance, SoundManager.Instance, GameDataManager.Instance });
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
    }

    [Fact]
    public void BestScore_SeededReadBackAndReseededWhenShort()
    {
        // A fresh start seeds the file with 0, 9, 0.
        Assert.Equal(new[] { 0, 9, 0 }, Record());

        WriteRecord(4, 7, 2);
        Scenes.Start();
        GameData data = GameDataManager.Instance._gameData;
        Assert.Equal(new[] { 4, 7, 2 }, new[] { data._GetCurrentHighScore(), data._GetMaxHighScore(), data._GetRank() });
        Assert.Equal(new[] { 4, 7, 2 }, Record());

        // Five bytes cannot hold three Int32 values; start reports reading past the end of the
        // stream and writes the seed again.
        File.WriteAllBytes(Path.Combine(DataPath, "GameData.dat"), new byte[5]);
        Assert.Contains("end of the stream", Printed(() => Scenes.Start()));
        Assert.Equal(new[] { 0, 9, 0 }, Record());
    }

    [Fact]
    public void Motion_BasketBobsStarTurnsShakeEndsAndLostCopiesGo()
    {
        Play("click StartGame");
        float low = float.MaxValue, high = float.MinValue;
        // 150 steps of 0.02 seconds cover 3 seconds, a full swing down and up, and each step moves
        // at most 0.04, so the sampled extremes land within 0.05 of the turning points.
        for (int frame = 0; frame < 150; frame++)
        {
            Play("wait 0.02");
            low = System.Math.Min(low, Scenes.Basket.transform.position.y);
            high = System.Math.Max(high, Scenes.Basket.transform.position.y);
        }
        // The scene's basket starts at height 2 and bobs 1 down and 1 up at 2 units a second.
        Assert.InRange(low, 0.95f, 1.05f);
        Assert.InRange(high, 2.95f, 3.05f);
        Assert.NotEqual(0, Scenes.Star.transform.rotation.y);

        Vector3 still = Scenes.MainCamera.transform.position;
        Play("tap 800 1400", "hit Score");
        Assert.NotEqual(still, Scenes.MainCamera.transform.position);
        Play("wait 0.5");
        Assert.Equal(still, Scenes.MainCamera.transform.position);

        // The first ball is kept as the source; after it leaves, the newest ball is taken as its
        // copy.
        BastketBall source = Object.FindObjectsOfType<BastketBall>().First();
        Play("leave", "wait 1.2");
        BastketBall copy = Object.FindObjectsOfType<BastketBall>().Last();
        Play("tap 800 1400", "leave", "wait 1.1");
        // Unity's equality reports a destroyed object as null: the copy that was thrown and left
        // is gone after 1.1 seconds, while the source remains.
        Assert.True(copy == null);
        Assert.False(source == null);
    }
}

/*
 * Drives the example Scene host through scripted steps and checks its status line, the prefs file,
 * the shared statics and the printed console output. Play builds a scene, calls Start and runs the
 * first steps; Run adds steps to a scene already built, and each step must be one that Scene.Step
 * accepts. Console output is captured so that the ad and sound messages can be checked. Times in
 * the comments follow from each frame adding 0.1 s, the one-frame button steps included.
 */
using System;
using System.IO;
using EasyMobile;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Collects everything the scripts print, since the constructor sends Console output here.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    // Each test starts as a new process would: a prefs file of its own and the statics at their defaults.
    public JobTests()
    {
        // An empty temp file loads as no keys, so every GetInt starts at 0.
        PlayerPrefs.path = Path.GetTempFileName();
        Console.SetOut(output);
        ArrowShoot.series = ArrowShoot.Series.primary;
        StaticCollection.won = StaticCollection.lost = 0;
        AudioListener.pause = false;
    }

    static Scene Play(params string[] steps)
    {
        Scene scene = new Scene();
        scene.Start();
        // Start comes first, as in Main, so the steps see a started scene.
        Run(scene, steps);
        return scene;
    }

    static void Run(Scene scene, params string[] steps)
    {
        // An unknown step fails the test instead of being skipped.
        foreach (string step in steps)
            Assert.True(scene.Step(step));
    }

    [Fact]
    public void StartShowsTheMenuWithTheStoredBestAndSound()
    {
        PlayerPrefs.SetInt("score", 7);
        PlayerPrefs.SetInt("Sound", 1);
        Scene scene = Play();
        ScreenManager m = scene.screenManager;
        // No frame has run yet, so the target still sits at 0; a stored Sound of 1 reads as off.
        Assert.Equal("start | Main | target 0.00 | score 0-0 | best 7 | sound off", scene.Line("start"));
        Assert.Same(m.off, m.music.sprite);
        Assert.True(AudioListener.pause);
        Assert.True(AdManager.IsShowingBannerAd());
    }

    [Fact]
    public void ArcadeCountsHitsUntilTheFirstMissAndStoresANewBest()
    {
        // The target is within reach of the bow from 0.8 s to 1.2 s.
        Scene scene = Play("Arcade", "6", "tap", "tap", "4");
        // Taps at 0.8 s and 0.9 s find the target at -0.4 and -0.2, both within 0.5 of the bow;
        // the target moves before the shot because its script updates first. At 1.3 s it is at
        // 0.6.
        Assert.Contains("| Game | target 0.60 | score 2-0 |", scene.Line(""));
        Run(scene, "tap");
        // The tap at 1.4 s finds the target at 0.8 and misses; the last field is the empty Footer,
        // and no action text follows while act is scaled to zero.
        Assert.EndsWith("| YOUR SCORE 2 | BEST SCORE 2 | ", scene.Line(""));
        Assert.Equal(2, PlayerPrefs.GetInt("score"));
        Assert.Equal(Vector3.one, StaticCollection.newHighScore.localScale);
        Assert.Contains("sound: played", output.ToString());
        Run(scene, "Home");
        // Home runs the frame at 1.5 s, which puts the target at 1.0.
        Assert.Contains("| Main Score | target 1.00 | score 2-0 | best 2 |", scene.Line(""));
    }

    [Fact]
    public void SinglePlaysThreeRoundsAgainstTheCpu()
    {
        Scene scene = Play("Single");
        Assert.Contains("| Popup |", scene.Line(""));
        Assert.False(AdManager.IsShowingBannerAd());
        Run(scene, "play", "tap", "tap");
        // The second tap waits for the CPU, which shoots a second after the first.
        Assert.False(ArrowShoot.hasShoot);
        // Player 1 shot at 0.3 s, so by 1.5 s the CPU's one-second delay is over and it has shot.
        Run(scene, "11");
        Assert.True(ArrowShoot.hasShoot);
        // Only player 1's last arrow, at 2.9 s, hits.
        Run(scene, "tap", "12", "tap", "12");
        Assert.EndsWith("| score 1-0 | best 0 | sound on | You Win! | WON 1 | LOST 0 | First Round Completed | Second Round", scene.Line(""));
        // No best score is set in a series, so the new-best marker stays hidden.
        Assert.Equal(Vector3.zero, StaticCollection.newHighScore.localScale);
        Run(scene, "play", "tap", "12", "tap", "12", "tap", "12");
        Assert.EndsWith("| Second Round Completed | Third Round", scene.Line(""));
        Run(scene, "play", "tap", "12", "tap", "12", "tap", "12");
        Assert.EndsWith("| You Win Turnament | WON 3 | LOST 0 | Turnament Completed", scene.Line(""));
        // The tally is cleared once the tournament result is shown.
        Assert.Equal(0, StaticCollection.won + StaticCollection.lost);
        // A series score is no Arcade best.
        Run(scene, "Home");
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void DoubleLetsPlayerTwoTap()
    {
        // Taps from 0.8 s to 1.3 s: player 1 hits three times, player 2 twice.
        Scene scene = Play("Double", "play", "5", "tap", "tap", "tap", "tap", "tap", "tap");
        // The middle counts are won rounds, not hits.
        Assert.EndsWith("| score 3-2 | best 0 | sound on | Player 1 Win | PLAYER 1 1 | PLAYER 2 0 | First Round Completed | Second Round", scene.Line(""));
        Assert.Equal(Vector3.zero, StaticCollection.newHighScore.localScale);
    }

    [Fact]
    public void HidePopupReturnsToTheMenuWithTheBanner()
    {
        Scene scene = Play("Double", "HidePopup");
        Assert.Contains("| Main |", scene.Line(""));
        Assert.True(AdManager.IsShowingBannerAd());
    }

    [Fact]
    public void PauseStopsTapsUntilResume()
    {
        Scene scene = Play("Arcade", "back", "tap");
        Assert.Contains("| Pause |", scene.Line(""));
        Run(scene, "Resume", "Pause");
        Assert.Contains("| Pause |", scene.Line(""));
        // This tap at 0.7 s finds the target at -0.6, out of reach, so the round ends at once.
        Run(scene, "Resume", "tap");
        Assert.Contains("| Score |", scene.Line(""));
    }

    [Fact]
    public void BackKeyOpensAndClosesTheQuitDialog()
    {
        Scene scene = Play("back");
        // On the menu the back key opens Quit on top of Main.
        Assert.Contains("| Main Quit |", scene.Line(""));
        Run(scene, "back", "Quit", "Hide");
        Assert.Contains("| Main |", scene.Line(""));
        Run(scene, "Quit", "Exit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void FlipSoundIsStoredAndOutlastsARestart()
    {
        ScreenManager m = Play("FlipSound").screenManager;
        Assert.Same(m.off, m.music.sprite);
        Assert.True(AudioListener.pause);
        // Cleared by hand, so the second scene must take the muted state from the prefs file.
        AudioListener.pause = false;
        Scene scene = Play();
        Assert.True(AudioListener.pause);
        Run(scene, "FlipSound");
        Assert.Same(scene.screenManager.on, scene.screenManager.music.sprite);
        Assert.False(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void InterstitialComesASecondAfterTheRoundEnds()
    {
        // The miss at 0.2 s ends the run.
        Scene scene = Play("Arcade", "tap", "9");
        // The round ended at 0.2 s; at 1.1 s the ad's one-second wait is not over yet.
        Assert.DoesNotContain("interstitial", output.ToString());
        Run(scene, "2");
        Assert.Contains("ad: interstitial", output.ToString());
    }

    /// <summary>
    /// Sets both scores and shows the result at once, without any shooting.
    /// </summary>
    static void Round(int score, int score2)
    {
        StaticCollection.Score.text = score.ToString();
        StaticCollection.Score2.text = score2.ToString();
        StaticCollection.ShowScore();
    }

    [Fact]
    public void DrawnRoundsCountForNeitherSideAndADrawnTournamentResetsTheTally()
    {
        Scene scene = Play();
        // No mode button is pressed, so the series mode is set directly.
        ArrowShoot.gameType = ArrowShoot.GameType.Single;
        Round(2, 2);
        Assert.EndsWith("| Round Draw! | WON 0 | LOST 0 | First Round Completed | Second Round", scene.Line(""));
        Round(3, 1);
        Round(1, 3);
        // One win and one loss give a drawn tournament.
        Assert.EndsWith("| Turnament Dro | WON 1 | LOST 1 | Turnament Completed", scene.Line(""));
        Assert.Equal(0, StaticCollection.won + StaticCollection.lost);
    }
}

/*
 * Plays the whole game through HostProcess.Run: it takes a script of commands separated by
 * semicolons (click, show, wait, swipe, tap, drag, pos, prefs, scene) and an optional device
 * language, and the tests then check the printed text. Each show prints a line that begins "scene
 * N Name". The tests split the output on "scene " or on "scene N" and read shows[k] as the k-th
 * show plus whatever the script printed after it; index 0 is what came before the first show. A
 * press with no such button prints "no button X". Shown is expected to give one object's shown
 * value, or null where that object is absent.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static HostProcess;

/// <summary>One test a job, each running the host as the program runs, with the player's input lines.</summary>
public class JobTests
{
    /// <summary>
    /// Pressing the tutorial option saves tutorialDone=1, as the options test reads back, so a
    /// river scene opened later starts at the countdown. The tutorial test runs without this
    /// prefix.
    /// </summary>
    const string NoTutorial = "click optionsBtn;click tutorialBtn;click optionsCloseBtn;";
    /// <summary>
    /// One left stroke, then one right: downward swipes (y falls from 1200 to 600) at x 300 and x
    /// 800 on the stub's 1080-wide screen, 0.1 s apart.
    /// </summary>
    const string Strokes = "swipe 300 1200 300 600;wait 0.1;swipe 800 1200 800 600;wait 0.1;";

    /// <summary>The z of each "pos" line printed for an object.</summary>
    static float[] Z(string output, string name) =>
        Regex.Matches(output, Regex.Escape(name) + @" \([-0-9.]+, [-0-9.]+, ([-0-9.]+)\)").Select(m => float.Parse(m.Groups[1].Value)).ToArray();

    [Fact]
    public void MainMenuPanelsOpenAndCloseAndASavedHeadReplacesTheCharacter()
    {
        // selectorCloseBtn shuts the level selector before riverBtn is tried, and creditsCloseBtn
        // is pressed a second time after credits has closed.
        string output = Run("click helpBtn;show;click helpCloseBtn;click scoresBtn;show;click scoresCloseBtn;show;" +
            "click playBtn;click selectorCloseBtn;click riverBtn;click creditsBtn;click creditsCloseBtn;click creditsCloseBtn");
        // Splitting on "scene 0" leaves shows[1] as the help panel, shows[2] as the scores panel
        // and shows[3] as the menu after both have closed.
        var shows = output.Split("scene 0");
        Assert.Contains("help01: Swipe down", shows[1]);
        Assert.Contains("score1: 1000", shows[2]);
        Assert.DoesNotContain("help01", shows[2]);
        Assert.DoesNotContain("score1", shows[3]);
        // From the first miss on, shows[3] holds only these two lines, so every other press found
        // its button.
        Assert.Equal("no button riverBtn\nno button creditsCloseBtn", shows[3].Substring(shows[3].IndexOf("no button")).Trim());

        // The second head is bought with the added points. Back on the menu, that head's clone is
        // placed and menuCharacter no longer exists; swim is not a command.
        output = Run("click changeSkinBtn;click getPointsBtn;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;click backBtn;wait 0.1;pos skin001(Clone);pos menuCharacter;swim");
        Assert.Contains("skin001(Clone) (", output);
        Assert.Contains("unknown object menuCharacter\nunknown command swim", output);
    }

    [Fact]
    public void MenuLanguageFollowsTheDeviceThenCyclesAndIsSaved()
    {
        // A Japanese device shows Japanese with its own font. Each languageBtn press moves on,
        // first to English and then to the next language, and after two presses the saved
        // languageIdx is 1.
        string output = Run("show;click optionsBtn;click languageBtn;show;click languageBtn;show;prefs", "Japanese");
        var shows = output.Split("scene 0");
        Assert.Equal("プレイ [AsobiMemogaki-Regular-1-01 96]", Shown(shows[1], "playLabel"));
        Assert.Equal("Play [Rudiment 96]", Shown(shows[2], "playLabel"));
        Assert.StartsWith("開始", Shown(shows[3], "playLabel"));
        Assert.Contains("languageIdx=1", output);
        // A Korean device gets the English label.
        Assert.StartsWith("Play", Shown(Run("show", "Korean"), "playLabel"));
    }

    [Fact]
    public void OptionsSwitchMusicSoundAndTutorialAndOpenTheStorePanels()
    {
        // The second restoreNoBtn and the second iapNoBtn find no panel open, and their two misses
        // print one after the other.
        string output = Run("click optionsBtn;click musicBtn;click soundBtn;click tutorialBtn;click seasonPassBtn;show;click iapNoBtn;" +
            "click restoreBtn;click restoreNoBtn;click restoreNoBtn;click iapNoBtn;prefs;click optionsCloseBtn;click changeSkinBtn;click backBtn;wait 0.1;show");
        // Switching music and sound off drops both sources to volume 0.00 and saves musicState=0
        // and sfxState=0.
        Assert.Contains("audio MenuMusic: 0.00", output);
        Assert.Contains("audio buttonClick: 0.00", output);
        Assert.Contains("text iapLabel: Season Pass", output);
        Assert.Contains("no button restoreNoBtn\nno button iapNoBtn", output);
        Assert.Contains("musicState=0\nsfxState=0\ntutorialDone=1", output);
        // The muted menu music is still at 0.00 after a trip to the character menu and back.
        Assert.Equal("0.00", Shown(output, "MenuMusic"));
    }

    [Fact]
    public void HighScoresKeepTheBestFiveWithAFloorOf1000()
    {
        // Each river run ends on its own during 12 s without strokes. The restarted run swims two
        // stroke pairs against the first run's one, so its score is expected to take 1stScore and
        // push the first run's score to 2ndScore.
        string output = Run(NoTutorial + "click playBtn;click riverBtn;wait 4;" + Strokes + "wait 12;click restartBtn;wait 4;" + Strokes + Strokes +
            "wait 12;click mainMenuBtn;wait 0.2;click scoresBtn;show;prefs");
        int first = int.Parse(Regex.Match(output, "1stScore=(\\d+)").Groups[1].Value);
        int second = int.Parse(Regex.Match(output, "2ndScore=(\\d+)").Groups[1].Value);
        Assert.True(first > second && second > 0, output);
        // The panel's first and fifth rows both read 1000, whatever the two saved scores are.
        Assert.Equal("1000", Shown(output, "score1"));
        Assert.Equal("1000", Shown(output, "score5"));
    }

    [Fact]
    public void LeaderboardSignsInShowsTheBoardAndGetsTheRunsScore()
    {
        // Signing in from the options opens the board while it is still empty. The game-over
        // leaderboardBtn opens it again after the run.
        string output = Run(NoTutorial + "click optionsBtn;click leaderboardBtn;click optionsCloseBtn;click playBtn;click riverBtn;wait 4;" + Strokes + "wait 12;show;click leaderboardBtn");
        string score = Shown(output, "finalScore");
        // The stub board lists every reported score, highest first. The run's score printed twice
        // means it was reported twice before the board opened.
        Assert.Contains("Leaderboard Global_HighScore: \n", output);
        Assert.Contains("Leaderboard Global_HighScore: " + score + " " + score + "\n", output);

        // Not signed in at the end: the board opens before sign-in answers, and the score goes up once it does.
        output = Run(RunEnded + "show;click leaderboardBtn;wait 0.1;click leaderboardBtn");
        score = Shown(output, "finalScore");
        // The wait 0.1 lets the stub's sign-in answer on the next frame, so only the second board
        // carries the scores.
        Assert.Contains("Leaderboard Global_HighScore: \nLeaderboard Global_HighScore: " + score + " " + score + "\n", output);
    }

    [Fact]
    public void MenuMusicCarriesToTheRiverWhichSwapsItForTheGameMusic()
    {
        // shows[1] is the character menu, shows[2] the loading scene, shows[3] the game 4 s later
        // and shows[4] the main menu after the run. Menu music carries through the first two, and
        // game music replaces it only in the game.
        string output = Run(NoTutorial + "click changeSkinBtn;wait 0.1;show;click backBtn;click playBtn;click riverBtn;show;wait 4;show;wait 12;click mainMenuBtn;wait 0.2;show");
        var shows = output.Split("scene ");
        Assert.Contains("audio MenuMusic: 1.00", shows[1]);
        Assert.StartsWith("1 CharMenu", shows[1]);
        Assert.Contains("audio MenuMusic: 1.00", shows[2]);
        Assert.StartsWith("2 Loading", shows[2]);
        Assert.DoesNotContain("MenuMusic", shows[3]);
        Assert.Contains("audio GameMusic: 1.00", shows[3]);
        Assert.DoesNotContain("GameMusic", shows[4]);
        Assert.Contains("audio MenuMusic: 1.00", shows[4]);
        Assert.StartsWith("0 MainMenu", shows[4]);
    }

    [Fact]
    public void CharacterMenuWrapsNamesThePiecesAndLocksTheStart()
    {
        // prevHeadBtn on the first head wraps round to a locked one. The season-pass label then
        // appears, and the startBtn press is refused with a printed message.
        string output = Run("click changeSkinBtn;wait 0.1;show;click prevHeadBtn;show;click startBtn;click nextTailBtn;show;click nextHeadBtn;click prevTailBtn;click prevTailBtn;show");
        var shows = output.Split("scene 1");
        Assert.Equal("Swimmer [DOVES 120]", Shown(shows[1], "upperTitle"));
        Assert.Null(Shown(shows[1], "lowerTitle"));
        Assert.Equal("Crown [DOVES 120]", Shown(shows[2], "upperTitle"));
        Assert.NotNull(Shown(shows[2], "seasonPassLabel"));
        Assert.Contains("startBtn is not interactable", shows[2]);
        Assert.Equal("Fin [DOVES 120]", Shown(shows[3], "upperTitle"));
        Assert.Equal("Crown [DOVES 120]", Shown(shows[3], "lowerTitle"));
        // The locked tail's price, 800, is shown in its buy label.
        Assert.Equal("(800) pts", Shown(shows[3], "buyTailPrice"));
        Assert.Equal("Mermaid [DOVES 120]", Shown(shows[4], "upperTitle"));
        Assert.Null(Shown(shows[4], "lowerTitle"));
    }

    [Fact]
    public void BuyingWithPointsUnlocksOnlyWhenThePointsCover()
    {
        // With no points the purchase fails: skinHead1 is saved as 0, and no coinTotal key is
        // written at all.
        string output = Run("click changeSkinBtn;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;wait 0.1;show;click resultOkBtn;prefs");
        Assert.Equal("Not enough points.", Shown(output, "resultMsg"));
        Assert.Contains("skinHead1=0", output);
        Assert.DoesNotContain("coinTotal", output);

        // After getPointsBtn the head costs 10000 − 9500 = 500 points. Once it is unlocked,
        // startBtn is accepted and loads scene 2.
        output = Run("click changeSkinBtn;click getPointsBtn;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;wait 0.1;show;click resultOkBtn;click startBtn;show;prefs");
        Assert.Contains("text resultMsg: Unlocked!", output);
        Assert.Contains("text coinText: 9500", output);
        Assert.Contains("skinHead1=1", output);
        Assert.Contains("scene 2 Loading", output);
    }

    [Fact]
    public void ResetDataClearsPicksAndPointsAndGetPointsAdds10000()
    {
        // Two getPointsBtn presses give 20000 before the head is bought and resetBtn is pressed.
        string output = Run("click changeSkinBtn;click getPointsBtn;click getPointsBtn;show;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;wait 0.1;click resultOkBtn;click resetBtn;show;prefs");
        var shows = output.Split("scene 1");
        Assert.Equal("20000", Shown(shows[1], "coinText"));
        // After the reset the coins read 0, coinTotal is gone from the prefs listing, and neither
        // skinHead1 nor HeadIdx is left at 1.
        Assert.Equal("0", Shown(shows[2], "coinText"));
        Assert.DoesNotContain("HeadIdx=1", shows[2]);
        Assert.DoesNotContain("coinTotal", shows[2]);
        Assert.DoesNotContain("skinHead1=1", shows[2]);
    }

    [Fact]
    public void LoadingShowsItsIconsThenTheGame()
    {
        // On a ChineseTraditional device the loading label uses its own font. At 0.1 s only the
        // early icons are up, and by 0.6 s the game scene has replaced the loading scene.
        string output = Run("click playBtn;click riverBtn;wait 0.1;show;wait 0.5;show", "ChineseTraditional");
        var shows = output.Split("scene ");
        Assert.Equal("載入中 [salmon_title01_semibold 60]", Shown(shows[1], "loadingLabel"));
        Assert.NotNull(Shown(shows[1], "icon1"));
        Assert.Null(Shown(shows[1], "icon6"));
        Assert.StartsWith("3 Game", shows[2]);
    }

    [Fact]
    public void RiverRunCountsDownThenStrokesKicksAndLaneChanges()
    {
        string output = Run(NoTutorial + "scene 3;wait 1;show;wait 2.5;show;pos MovingObjs_grp;swipe 300 1200 300 600;wait 0.5;show;pos MovingObjs_grp;" +
            "tap 540 900;wait 0.1;show;swipe 200 900 900 900;wait 1;pos charOGrp;swipe 200 900 900 900;wait 1;pos charOGrp;swipe 900 900 100 900;wait 1;pos charOGrp;" +
            "swipe 800 1200 800 600;wait 0.1;swipe 300 1200 300 600;wait 1;show");
        var shows = output.Split("scene ");
        // The countdown reads 3 at 1 s and GO! at 3.5 s.
        Assert.Equal("3", Shown(shows[1], "countdownText"));
        Assert.Equal("GO!", Shown(shows[2], "countdownText"));
        // One left stroke scores 13, and the tap after it brings the total to 15.
        Assert.Equal("13", Shown(shows[3], "score"));
        // In the 0.5 s after the stroke, the world group moves more than 1 toward negative z.
        Assert.True(Z(shows[3], "MovingObjs_grp")[0] < Z(shows[2], "MovingObjs_grp")[0] - 1);
        Assert.Equal("15", Shown(shows[4], "score"));
        // Two right lane swipes both end at x 0.80, so that lane is the last one. A left swipe
        // from there returns the swimmer to x 0.00.
        Assert.Contains("charOGrp (0.80, -0.05, 0.00) scale (1.00, 1.00, 1.00)\ncharOGrp (0.80, -0.05, 0.00) scale (1.00, 1.00, 1.00)\ncharOGrp (0.00, -0.05, 0.00)", output);
        // A right stroke followed 0.1 s later by a left one counts as combo 1 and a perfect
        // stroke.
        Assert.Equal("1", Shown(shows[5], "comboText"));
        Assert.Equal("Perfect!", Shown(shows[5], "perfectStrokeLabel"));
    }

    [Fact]
    public void EnergyDrainsFoodRefillsItAndEmptyEndsTheRun()
    {
        // The first food waits in the right lane; the same strokes in the middle lane miss it.
        string fed = Run(NoTutorial + "scene 3;wait 3.5;swipe 200 900 900 900;" + Strokes + "wait 1.5;show;wait 11;show");
        // The unfed run waits 0.4 s where the fed run swipes lanes, so both show 1.5 s after the
        // same strokes.
        string unfed = Run(NoTutorial + "scene 3;wait 3.5;wait 0.4;" + Strokes + "wait 1.5;show");
        var shows = fed.Split("scene ");
        Assert.Equal("1.00", Shown(shows[1], "goal"));
        Assert.Null(Shown(unfed, "goal"));
        // Without food the bar is below 0.8, and the fed bar stands at least 0.05 above it. Eleven
        // seconds later the fed bar is empty too, and the run has failed and shown its final
        // score.
        Assert.True(float.Parse(Shown(unfed, "energyBar")) < 0.8f);
        Assert.True(float.Parse(Shown(shows[1], "energyBar")) > float.Parse(Shown(unfed, "energyBar")) + 0.05f);
        Assert.Equal("1.00", Shown(shows[2], "fail"));
        Assert.NotNull(Shown(shows[2], "finalScore"));
        Assert.Equal("0.00", Shown(shows[2], "energyBar"));
    }

    [Fact]
    public void RocksPushBackAutoSwimRunsOutAndTheRockBreakerExplodesRocks()
    {
        // After one stroke pair into a rock, the world's z rises by more than 0.5 within 0.4 s,
        // and hitRock plays.
        string output = Run(NoTutorial + "scene 3;wait 3.5;" + Strokes + "wait 0.4;pos MovingObjs_grp;wait 0.4;pos MovingObjs_grp;show");
        var z = Z(output, "MovingObjs_grp");
        Assert.True(z[1] > z[0] + 0.5f, output);
        Assert.Equal("1.00", Shown(output, "hitRock"));

        // In scene 5, three stroke pairs make z fall more than 5 in one second. Four seconds later
        // it falls less than 2 in a second. An explosion clone appears at x 0.00 and is gone 6 s
        // after that.
        output = Run(NoTutorial + "scene 5;wait 3.5;" + Strokes + Strokes + Strokes + "wait 1;pos MovingObjs_grp;wait 1;pos MovingObjs_grp;pos explosion(Clone);" +
            "wait 4;pos MovingObjs_grp;wait 1;pos MovingObjs_grp;wait 1;pos explosion(Clone)");
        z = Z(output, "MovingObjs_grp");
        Assert.True(z[0] - z[1] > 5, output);
        Assert.True(z[2] - z[3] < 2, output);
        Assert.Contains("explosion(Clone) (0.00,", output);
        Assert.Contains("unknown object explosion(Clone)", output);
    }

    /// <summary>
    /// Scene 3 is the river. After the 3.5 s countdown comes one stroke pair, then 12 s without
    /// input lets the energy run out, so the game-over panel is up.
    /// </summary>
    const string RunEnded = NoTutorial + "scene 3;wait 3.5;" + Strokes + "wait 12;";

    [Fact]
    public void GameOverShowsTheScoreThenRestartsOrGoesToTheMenu()
    {
        // Within 0.25 s of the restart the world is back near z 0. At 1 s the countdown reads 3
        // with score 0. In the running game mainMenuBtn is absent.
        string output = Run(RunEnded + "show;prefs;click restartBtn;wait 0.25;pos MovingObjs_grp;wait 0.75;show;wait 3;click mainMenuBtn;click restartBtn;wait 0.1;show");
        var shows = output.Split("scene ");
        string score = Shown(shows[1], "finalScore");
        // These checks rely on each Run starting with no saved scores, so the first finished run
        // is a new record and fills 1stScore.
        Assert.Equal("New Record!", Shown(shows[1], "newRecordLabel"));
        Assert.Contains("1stScore=" + score, shows[1]);
        Assert.Equal("3", Shown(shows[2], "countdownText"));
        Assert.Equal("0", Shown(shows[2], "score"));
        Assert.Null(Shown(shows[2], "finalScore"));
        Assert.True(Z(shows[1], "MovingObjs_grp")[0] > -0.5f, output);
        Assert.Contains("no button mainMenuBtn", shows[2]);
        Assert.StartsWith("0 MainMenu", Run(RunEnded + "click mainMenuBtn;wait 0.2;show").Split("scene ")[1]);
    }

    [Fact]
    public void RewardedAdAddsTheRunsPointsAndHidesItsButton()
    {
        // The stub ad finishes at once. The first adBtn press therefore pays the run's score as
        // reward points and into coinTotal, and the button is gone by the second press.
        string output = Run(RunEnded + "show;click adBtn;show;click adBtn;prefs");
        var shows = output.Split("scene ");
        string score = Shown(shows[1], "finalScore");
        Assert.Equal(score, Shown(shows[2], "rewardPoints"));
        Assert.Null(Shown(shows[2], "rewardMessage"));
        Assert.Contains("no button adBtn", output);
        Assert.Contains("coinTotal=" + score, output);
    }

    [Fact]
    public void ShareSendsTheRunsScoreToTheShareSheet()
    {
        string output = Run(RunEnded + "show;click shareBtn");
        // Assert.Matches takes the expected text as a pattern; the score is only digits, so it
        // matches as written.
        Assert.Matches("Share sheet: I scored " + Shown(output, "finalScore") + " points", output);
    }

    [Fact]
    public void TutorialStepsThroughEachMoveThenStartsTheGameOnce()
    {
        // Without NoTutorial the first river scene opens the tutorial, and the script makes each
        // requested move in turn. The final scene 3 starts straight at the countdown because
        // tutorialDone=1 has been saved.
        string output = Run("scene 3;wait 1;show;swipe 300 1200 300 600;wait 9.5;show;swipe 800 1200 800 600;wait 1.5;show;" +
            "swipe 800 1200 800 600;wait 0.1;swipe 300 1200 300 600;wait 2;show;tap 540 900;wait 10.5;show;swipe 300 900 900 900;wait 21;show;prefs;" +
            "scene 3;wait 1;show");
        var shows = output.Split("scene ");
        Assert.NotNull(Shown(shows[1], "tutorial01"));
        Assert.Equal("----->", Shown(shows[1], "hintL"));
        Assert.NotNull(Shown(shows[2], "tutorial03"));
        Assert.NotNull(Shown(shows[3], "tutorial04"));
        Assert.NotNull(Shown(shows[4], "tutorial05"));
        Assert.NotNull(Shown(shows[5], "tutorial07"));
        // After the last lesson the game starts its countdown at score 0 and saves tutorialDone=1.
        Assert.Equal("3", Shown(shows[6], "countdownText"));
        Assert.Equal("0", Shown(shows[6], "score"));
        Assert.Contains("tutorialDone=1", shows[6]);
        Assert.Equal("3", Shown(shows[7], "countdownText"));
        Assert.Null(Shown(shows[7], "tutorial01"));
    }

    [Fact]
    public void GameScreenLabelsAndFontsFollowTheLanguage()
    {
        // One languageBtn press from the default English gives the same next language as in the
        // language test. Each screen element has its own font, as the restart label shows.
        Assert.Equal("在左邊向下滑動，用左手划水。 [GenJyuuGothic-Light 72]", Shown(Run("click optionsBtn;click languageBtn;scene 3;show"), "tutorial01"));
        Assert.Equal("左側を下にスワイプして左手でかこう。 [GenJyuuGothic-Light 72]", Shown(Run("scene 3;show", "Japanese"), "tutorial01"));
        Assert.Equal("リスタート [KodomoRounded-Light 70]", Shown(Run(RunEnded + "show", "Japanese"), "restartLabel"));
    }

    [Fact]
    public void GameModesRunOnTheTimerFromGoalToGoal()
    {
        // Seventeen fast stroke pairs, with 0.1 s swipes, leave more than 10 s on the timer.
        // Twenty seconds later the timer reads 0.00 and the final score is up, with no energy bar
        // and no second high-score slot written.
        string fastStrokes = string.Concat(Enumerable.Repeat("swipe 300 1200 300 600 0.1;wait 0.1;swipe 800 1200 800 600 0.1;wait 0.1;", 17));
        string output = Run(NoTutorial + "click playBtn;click modesBtn;wait 3.6;" + fastStrokes + "show;wait 20;show;prefs");
        var shows = output.Split("scene ");
        Assert.True(float.Parse(Shown(shows[1], "timeText")) > 10, output);
        Assert.Null(Shown(shows[1], "finalScore"));
        Assert.Equal("0.00", Shown(shows[2], "timeText"));
        Assert.NotNull(Shown(shows[2], "finalScore"));
        Assert.Null(Shown(shows[2], "energyBar"));
        Assert.DoesNotContain("2ndScore", output);
    }

    [Fact]
    public void ClassicRiverTimerPickupsCoinAndBearPaw()
    {
        // The timer reads 6.00 at 4.5 s but 6.50 at 6 s, so it rose while time passed. In the same
        // span a coin was counted and saved. Seven seconds later the timer is at 0.00 and the run
        // has failed.
        string output = Run(NoTutorial + "scene 5;wait 4.5;show;wait 1.5;show;prefs;wait 7;show");
        var shows = output.Split("scene ");
        Assert.Equal("6.00", Shown(shows[1], "timeText"));
        Assert.Equal("6.50", Shown(shows[2], "timeText"));
        Assert.Equal("1", Shown(shows[2], "coinText"));
        Assert.Contains("coinTotal=1", shows[2]);
        Assert.Equal("0.00", Shown(shows[3], "timeText"));
        Assert.Equal("1.00", Shown(shows[3], "fail"));

        // In the left lane the bear paw's clone appears. The run then ends with time still on the
        // timer and no second high-score slot written.
        output = Run(NoTutorial + "scene 5;wait 3.5;swipe 900 900 200 900;" + Strokes + "wait 0.5;pos classicPaw(Clone);wait 2.5;show;wait 8;prefs");
        Assert.Contains("classicPaw(Clone) (", output);
        Assert.NotNull(Shown(output, "finalScore"));
        Assert.NotEqual("0.00", Shown(output, "timeText"));
        Assert.DoesNotContain("2ndScore", output);
    }

    [Fact]
    public void PrototypeMetersLaneLeverAndFps()
    {
        string output = Run("scene 6;pos leftMeter;swipe 300 1600 300 400;pos leftMeter;swipe 900 900 200 900;pos protoSwimmer;pos MovingObjs_grp;" +
            "drag leverL 150 300;pos leverL;drag leverL 150 900;pos leverL;wait 3;show");
        // scales[0] is leftMeter's y scale before the long left swipe, and scales[1] is the scale
        // after it.
        var scales = Regex.Matches(output, @"leftMeter \(.*\) scale \(1.00, ([0-9.]+), 1.00\)");
        Assert.True(float.Parse(scales[1].Groups[1].Value) > float.Parse(scales[0].Groups[1].Value), output);
        // A lane swipe leaves protoSwimmer at the origin and moves the world group to x 1.00
        // instead.
        Assert.Contains("protoSwimmer (0.00, 0.00, 0.00)", output);
        Assert.Contains("MovingObjs_grp (1.00,", output);
        // Both lever drags, to y 300 and to y 900, leave the lever at y 410.
        Assert.Contains("leverL (150.00, 410.00, 0.00) scale (1.00, 1.00, 1.00)\nleverL (150.00, 410.00, 0.00)", output);
        // The frame label reads 1000 / 30 ≈ 33.3 ms per frame at 30 fps.
        Assert.Contains("label 33.3 ms (30 fps)", output);
    }
}

using System.Text.RegularExpressions;
using Xunit;
using static HostProcess;

/// <summary>One test a job, each running the host as the program runs, with the player's input lines.</summary>
public class JobTests
{
    const string NoTutorial = "click optionsBtn;click tutorialBtn;click optionsCloseBtn;";
    const string Strokes = "swipe 300 1200 300 600;wait 0.1;swipe 800 1200 800 600;wait 0.1;";

    static float Z(string output, string name) =>
        float.Parse(Regex.Matches(output, Regex.Escape(name) + @" \([-0-9.]+, [-0-9.]+, ([-0-9.]+)\)")[^1].Groups[1].Value);

    [Fact]
    public void MainMenuPanelsOpenAndCloseAndASavedHeadReplacesTheCharacter()
    {
        string output = Run("click helpBtn;show;click helpCloseBtn;click scoresBtn;show;click scoresCloseBtn;show;" +
            "click playBtn;click selectorCloseBtn;click riverBtn;click creditsBtn;click creditsCloseBtn;click creditsCloseBtn");
        var shows = output.Split("scene 0");
        Assert.Contains("help01: Swipe down", shows[1]);
        Assert.Contains("score1: 1000", shows[2]);
        Assert.DoesNotContain("help01", shows[2]);
        Assert.DoesNotContain("score1", shows[3]);
        Assert.Equal("no button riverBtn\nno button creditsCloseBtn", shows[3].Substring(shows[3].IndexOf("no button")).Trim());

        output = Run("click changeSkinBtn;click getPointsBtn;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;click backBtn;wait 0.1;pos skin001(Clone);pos menuCharacter");
        Assert.Contains("skin001(Clone) (", output);
        Assert.Contains("unknown object menuCharacter", output);
    }

    [Fact]
    public void MenuLanguageFollowsTheDeviceThenCyclesAndIsSaved()
    {
        string output = Run("show;click optionsBtn;click languageBtn;show;click languageBtn;show;prefs", "Japanese");
        var shows = output.Split("scene 0");
        Assert.Equal("プレイ [AsobiMemogaki-Regular-1-01 96]", Shown(shows[1], "playLabel"));
        Assert.Equal("Play [Rudiment 96]", Shown(shows[2], "playLabel"));
        Assert.StartsWith("開始", Shown(shows[3], "playLabel"));
        Assert.Contains("languageIdx=1", output);
        Assert.StartsWith("Play", Shown(Run("show", "Korean"), "playLabel"));
    }

    [Fact]
    public void OptionsSwitchMusicSoundAndTutorialAndOpenTheStorePanels()
    {
        string output = Run("click optionsBtn;click musicBtn;click soundBtn;click tutorialBtn;click seasonPassBtn;show;click iapNoBtn;" +
            "click restoreBtn;click restoreNoBtn;click restoreNoBtn;click iapNoBtn;prefs;click optionsCloseBtn;click changeSkinBtn;click backBtn;wait 0.1;show");
        Assert.Contains("audio MenuMusic: 0.00", output);
        Assert.Contains("audio buttonClick: 0.00", output);
        Assert.Contains("text iapLabel: Season Pass", output);
        Assert.Contains("no button restoreNoBtn\nno button iapNoBtn", output);
        Assert.Contains("musicState=0\nsfxState=0\ntutorialDone=1", output);
        Assert.Equal("0.00", Shown(output, "MenuMusic"));
    }

    [Fact]
    public void HighScoresKeepTheBestFiveWithAFloorOf1000()
    {
        string output = Run(NoTutorial + "click playBtn;click riverBtn;wait 4;" + Strokes + "wait 12;click restartBtn;wait 4;" + Strokes + Strokes +
            "wait 12;click mainMenuBtn;wait 0.2;click scoresBtn;show;prefs");
        int first = int.Parse(Regex.Match(output, "1stScore=(\\d+)").Groups[1].Value);
        int second = int.Parse(Regex.Match(output, "2ndScore=(\\d+)").Groups[1].Value);
        Assert.True(first > second && second > 0, output);
        Assert.Equal("1000", Shown(output, "score1"));
        Assert.Equal("1000", Shown(output, "score5"));
    }

    [Fact]
    public void LeaderboardSignsInShowsTheBoardAndGetsTheRunsScore()
    {
        string output = Run(NoTutorial + "click optionsBtn;click leaderboardBtn;click optionsCloseBtn;click playBtn;click riverBtn;wait 4;" + Strokes + "wait 12;show;click leaderboardBtn");
        string score = Shown(output, "finalScore");
        Assert.Contains("Leaderboard Global_HighScore: \n", output);
        Assert.Contains("Leaderboard Global_HighScore: " + score + " " + score + "\n", output);
    }

    [Fact]
    public void MenuMusicCarriesToTheRiverWhichSwapsItForTheGameMusic()
    {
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
        string output = Run("click changeSkinBtn;wait 0.1;show;click prevHeadBtn;show;click startBtn;click nextTailBtn;show;click nextHeadBtn;click prevTailBtn;click prevTailBtn;show");
        var shows = output.Split("scene 1");
        Assert.Equal("Swimmer [DOVES 120]", Shown(shows[1], "upperTitle"));
        Assert.Null(Shown(shows[1], "lowerTitle"));
        Assert.Equal("Crown [DOVES 120]", Shown(shows[2], "upperTitle"));
        Assert.NotNull(Shown(shows[2], "seasonPassLabel"));
        Assert.Contains("startBtn is not interactable", shows[2]);
        Assert.Equal("Fin [DOVES 120]", Shown(shows[3], "upperTitle"));
        Assert.Equal("Crown [DOVES 120]", Shown(shows[3], "lowerTitle"));
        Assert.Equal("(800) pts", Shown(shows[3], "buyTailPrice"));
        Assert.Equal("Mermaid [DOVES 120]", Shown(shows[4], "upperTitle"));
        Assert.Null(Shown(shows[4], "lowerTitle"));
    }

    [Fact]
    public void BuyingWithPointsUnlocksOnlyWhenThePointsCover()
    {
        string output = Run("click changeSkinBtn;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;wait 0.1;show;click resultOkBtn;prefs");
        Assert.Equal("Not enough points.", Shown(output, "resultMsg"));
        Assert.Contains("skinHead1=0", output);
        Assert.DoesNotContain("coinTotal", output);

        output = Run("click changeSkinBtn;click getPointsBtn;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;wait 0.1;show;click resultOkBtn;click backBtn;click changeSkinBtn;wait 0.1;click startBtn;show;prefs");
        Assert.Contains("text resultMsg: Unlocked!", output);
        Assert.Contains("text coinText: 9500", output);
        Assert.Contains("skinHead1=1", output);
        Assert.Contains("scene 2 Loading", output);
    }

    [Fact]
    public void ResetDataClearsPicksAndPointsAndGetPointsAdds10000()
    {
        string output = Run("click changeSkinBtn;click getPointsBtn;click getPointsBtn;show;click nextHeadBtn;click buyHeadBtn;click confirmYesBtn;wait 0.1;click resultOkBtn;click resetBtn;show;prefs");
        var shows = output.Split("scene 1");
        Assert.Equal("20000", Shown(shows[1], "coinText"));
        Assert.Equal("0", Shown(shows[2], "coinText"));
        Assert.DoesNotContain("HeadIdx=1", shows[2]);
        Assert.DoesNotContain("coinTotal", shows[2]);
        Assert.DoesNotContain("skinHead1=1", shows[2]);
    }

    [Fact]
    public void LoadingShowsItsIconsThenTheGame()
    {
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
        Assert.Equal("3", Shown(shows[1], "countdownText"));
        Assert.Equal("GO!", Shown(shows[2], "countdownText"));
        Assert.Equal("13", Shown(shows[3], "score"));
        Assert.True(Z(shows[3], "MovingObjs_grp") < Z(shows[2], "MovingObjs_grp") - 1);
        Assert.Equal("15", Shown(shows[4], "score"));
        Assert.Contains("charOGrp (0.80, -0.05, 0.00) scale (1.00, 1.00, 1.00)\ncharOGrp (0.80, -0.05, 0.00) scale (1.00, 1.00, 1.00)\ncharOGrp (0.00, -0.05, 0.00)", output);
        Assert.Equal("1", Shown(shows[5], "comboText"));
        Assert.Equal("Perfect!", Shown(shows[5], "perfectStrokeLabel"));
    }
}

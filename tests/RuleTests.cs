/*
 * Drives single components frame by frame with Engine.Step, checking the stroke hint's arrow and
 * how the game-over screen ranks a score. The tests share static engine and PlayerPrefs state, so
 * parallel runs are turned off.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Step();
    }

    [Fact]
    public void StrokeHintStepsItsArrowThenClears()
    {
        var go = new GameObject("hint");
        var text = go.AddComponent<Text>();
        var hint = go.AddComponent<StrokeHint>();
        // With reapeat off the arrow plays once: ">" at once, "->" two frames later, five dashes
        // after twelve, and empty after 27.
        hint.reapeat = false;
        hint.StartAnimation();
        Assert.Equal(">", text.text);
        Frames(2);
        Assert.Equal("->", text.text);
        Frames(10);
        Assert.Equal("----->", text.text);
        Frames(15);
        Assert.Equal("", text.text);
    }

    [Fact]
    public void GameOverPutsTheScoreAmongTheFiveBestAndFlagsOnlyANewBest()
    {
        string[] keys = { "1stScore", "2ndScore", "3rdScore", "4thScore", "5thScore" };
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt(keys[i], 50 - 10 * i);
        var go = new GameObject("canvas");
        var sfx = go.AddComponent<GameSFXController>();
        sfx.scoreAudio = sfx.fail = go.AddComponent<AudioSource>();
        go.AddComponent<LeaderboardControl>();
        Frames(1);
        var popUp = new GameObject("popUp", typeof(RectTransform));
        popUp.AddComponent<TextMeshProUGUI>();
        var ui = go.AddComponent<UIDisplayControl>();
        (ui.scorePopUp, ui.popUpRoot) = (popUp.AddComponent<ScorePopUp>(), (RectTransform)popUp.transform);
        (ui.scoreText, ui.finalScoreText) = (go.AddComponent<Text>(), new GameObject("final").AddComponent<Text>());
        (ui.gameOverPanel, ui.newRecord) = (new GameObject("panel"), new GameObject("record"));

        // The 99 added before startCounting is not counted. The 35 fits in after 40 and pushes 10
        // out, and it is not a new best.
        ui.addScore("left", 99);
        ui.startCounting();
        ui.addScore("left", 35);
        ui.showGameOverUI();
        Assert.Equal(new[] { 50, 40, 35, 30, 20 }, System.Array.ConvertAll(keys, PlayerPrefs.GetInt));
        Assert.False(ui.newRecord.activeSelf);
        Assert.Equal("35", ui.finalScoreText.text);
        // Unity carries out Destroy at the end of the frame, so one more step removes the canvas
        // before the next test.
        Object.Destroy(go);
        Frames(1);
    }
}

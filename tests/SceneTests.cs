/*
 * Boots the game host in this process and drives it with text commands such as clicks, scene
 * loads, waits and swipes, then checks results directly on scene objects, PlayerPrefs and
 * component fields. Each scene test starts through Load, so saved prefs are cleared and the host
 * restarts with the same arguments. River travel is simulated by shifting the moving group and
 * stepping the engine once, which lets the spawners react. The last test calls the colour helper
 * with no scene.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs whose result lies in the objects themselves: the host's scenes loaded in this process.</summary>
public class SceneTests
{
    static void Load(params string[] lines)
    {
        // Clearing prefs first keeps an unlock or skin choice from an earlier test out of this
        // one, and the same --seed on every start keeps layouts comparable between runs.
        PlayerPrefs.DeleteAll();
        Host.Start(new[] { "--seed", "1", "--language", "English" });
        foreach (var line in lines) Host.Run(line);
    }

    /// <summary>
    /// GameObject.Find only sees active objects and returns null when none match, so a missing
    /// object fails the test here.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Unlike Find, this returns every active match, so spawned clones can be counted.
    /// </summary>
    static List<GameObject> All(string name) => Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToList();

    /// <summary>Stands in for the swimmer covering that distance: the river moves back under it.</summary>
    static void MoveRiverTo(float z)
    {
        GameObject.Find("MovingObjs_grp").transform.position = new Vector3(0, 0, z);
        // One step after the move lets position-driven spawning and theming react before the next
        // assertion.
        Engine.Step();
    }

    [Fact]
    public void SeasonPassIsUnlockedOnlyByTheStoresAnswerAndDoublesScores()
    {
        // Answering yes and then no in the offer dialog must change nothing; only the store's
        // answer, given here by calling UnlockIAP directly, unlocks.
        Load("click changeSkinBtn", "click prevHeadBtn", "click iapHeadBtn", "click iapYesBtn", "click iapNoBtn");
        Assert.False(PlayerPrefs.HasKey("pointMultiplier"));
        Assert.NotNull(GameObject.Find("iapHeadBtn"));

        IAPController.Instance.UnlockIAP();
        Assert.Equal(1, PlayerPrefs.GetInt("pointMultiplier"));
        Assert.Equal(1, PlayerPrefs.GetInt("skinHead2"));
        Assert.Equal(1, PlayerPrefs.GetInt("skinTail2"));
        Assert.Null(GameObject.Find("iapHeadBtn"));
        // The unlock also selects head 2, which the later skin002(Clone) lookup relies on.
        Assert.Equal(2, PlayerPrefs.GetInt("HeadIdx"));

        Host.Run("click backBtn");
        Host.Run("click optionsBtn");
        Host.Run("click tutorialBtn");
        Host.Run("scene 3");
        Host.Run("wait 4.2");
        // After 4.2 seconds the popup and the score both read 4, which this test ties to the
        // multiplier being set.
        Assert.Equal("+4", Find<TextMeshProUGUI>("scorePopUp(Clone)").text);
        Assert.Equal("4", Find<Text>("score").text);
        var head = Find<Animator>("skin002(Clone)");
        // A downward swipe at x 300 should make the selected head play Stroke_L on animator layer
        // 1.
        Host.Run("swipe 300 1200 300 600");
        Assert.True(head.enabled);
        Assert.Equal("Stroke_L", head.GetCurrentAnimatorStateInfo(1).name);

        // A fresh start with cleared prefs must still give an IAPController that can unlock again.
        Load();
        Assert.True(IAPController.Instance != null);
        IAPController.Instance.UnlockIAP();
        Assert.Equal(1, PlayerPrefs.GetInt("pointMultiplier"));
        Assert.Equal(1, PlayerPrefs.GetInt("skinHead2"));
        Assert.Equal(1, PlayerPrefs.GetInt("skinTail2"));
    }

    [Fact]
    public void RiverSectionsLeaveALaneOpenWithFoodAtTheirEndAndBanksAndThemesFollow()
    {
        Load("click optionsBtn", "click tutorialBtn", "scene 3");
        var rocks = All("rock_0(Clone)");
        // Rounding z times 100 groups rocks that differ by float noise: z 12.004 and 12.001 both
        // become 1200.
        var rows = rocks.GroupBy(r => Mathf.RoundToInt(r.transform.position.z * 100)).ToList();
        Assert.Equal(3, rows.Count);
        // Two distinct x positions per row means rocks never fill every lane.
        Assert.All(rows, row => Assert.Equal(2, row.Select(r => r.transform.position.x).Distinct().Count()));
        var foods = All("foodGrp(Clone)");
        Assert.True(foods.Count >= 2);
        // Food sitting 0.48 above a rock's position would be on that rock; none may be.
        Assert.All(foods, food => Assert.DoesNotContain(rocks, r => Vector3.Distance(r.transform.position + Vector3.up * 0.48f, food.transform.position) < 0.01f));

        var bankPlane = Find<MeshRenderer>("bankPlane");
        Assert.Equal("bank_theme0", bankPlane.material.name);
        int banks = All("bank(Clone)").Count;
        // Seventy steps of 2 take the river from 0 to -138, far enough for new banks, a new bank
        // theme and rocks ahead beyond z 10.
        for (int z = 0; z > -140; z -= 2) MoveRiverTo(z);
        Assert.True(All("bank(Clone)").Count > banks);
        Assert.NotEqual("bank_theme0", bankPlane.material.name);
        Assert.Contains(All("rock_0(Clone)"), r => r.transform.position.z > 10);
    }

    [Fact]
    public void RestartsLayTheRiverAndItsBanksAsAtTheStart()
    {
        Load("click optionsBtn", "click tutorialBtn", "scene 3");
        var level = Find<LevelCreator03>("levelCreator");
        // The fourth segment laid as the river moves, the last here, is a cliff.
        for (int z = 0; z >= -54; z -= 2) MoveRiverTo(z);
        // Five restarts in a row check that resetting does not drift or pile up.
        for (int i = 0; i < 5; i++)
        {
            MoveRiverTo(0);
            level.ResetRiver();
            Find<RiverBankCreator>("bankCreator").ResetBanks();
            Host.Run("wait 0.2");
        }
        Assert.InRange(level.spawnPositions[0].z, 20f, 32f);
        int banks = All("bank(Clone)").Count;
        MoveRiverTo(-14);
        // As at the start, moving 14 units lays exactly two more banks.
        Assert.Equal(banks + 2, All("bank(Clone)").Count);
    }

    [Fact]
    public void EachGameModeBuildsItsLevelAndItsGoalSetsTheNextModeAndTime()
    {
        Load("click optionsBtn", "click tutorialBtn", "scene 4");
        var levels = Find<LevelCreator02>("ObjectCreator");
        var timer = Find<GameTimer>("GameManager");
        string[] descriptions = { "Swim to the goal", "Dodge the moving rocks", "Find the way through the rocks", "Watch out for the bear paws" };
        // The description array is indexed by the mode number.
        Assert.Equal(descriptions[levels.getCurrentMode()], Find<Text>("descriptionText").text);
        Assert.Equal(levels.nextLevelTime, timer.seconds);
        Host.Run("wait 4.5");
        Assert.InRange(timer.seconds, levels.nextLevelTime - 1.1f, levels.nextLevelTime - 0.9f);

        for (int i = 0; i < 10 && levels.getCurrentMode() != 3; i++)
        {
            int mode = levels.getCurrentMode();
            // Moving by minus the goal's local z brings the goal to the origin, which counts as
            // reaching it.
            MoveRiverTo(-GameObject.Find("goal(Clone)").transform.localPosition.z);
            Assert.NotEqual(mode, levels.getCurrentMode());
            Assert.InRange(timer.seconds, levels.nextLevelTime - 0.05f, levels.nextLevelTime);
            Assert.Equal(descriptions[levels.getCurrentMode()], Find<Text>("descriptionText").text);
            Host.Run("wait 4");
        }
        Host.Run("wait 0.6");
        Assert.NotEmpty(All("bearPaw(Clone)"));
        // Past the stopper, the paw count must stay the same for 6 seconds.
        MoveRiverTo(-GameObject.Find("stopper(Clone)").transform.localPosition.z);
        int paws = All("bearPaw(Clone)").Count;
        Host.Run("wait 6");
        Assert.Equal(paws, All("bearPaw(Clone)").Count);
    }

    [Fact]
    public void PrototypeSpawnsAsTheGroupMoves()
    {
        Load("scene 6");
        var group = GameObject.Find("MovingObjs_grp").transform;
        int prefilled = group.childCount;
        Host.Run("wait 5");
        Assert.True(group.position.z < -5);
        Assert.True(group.childCount > prefilled);
    }

    [Fact]
    public void ColorxSlerpTakesTheShorterWayRoundTheHues()
    {
        Color mid = Colorx.Slerp(new Color(1, 0, 0), new Color(0, 0, 1), 0.5f);
        // Red (hue 0°) to blue (240°) halfway the short way passes 300°, giving magenta (1, 0, 1).
        Assert.Equal((1f, 0f, 1f, 1f), (mid.r, mid.g, mid.b, mid.a));
        Color grey = Colorx.Slerp(new Color(0.5f, 0.5f, 0.5f), new Color(0, 1, 0), 0.5f);
        // Grey has no saturation, so halfway toward green it leans green with red and blue equal.
        Assert.True(grey.g > grey.r && grey.r == grey.b, grey.ToString());
    }
}

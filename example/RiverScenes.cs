// Scenes 3 to 6: the endless river, the game modes, the classic river and the prototype. The three
// river scenes share the swimmer, the canvas, the banks and the game's managers.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>kind is the build index: 3 the endless river, 4 the game modes, 5 the classic river.</summary>
    static void River(int kind)
    {
        // NewPrefabRoot runs before anything else. Later lines use prefabs as the parent of the
        // score pop-up and a rock collider, and as the bank creator's pool root.
        NewPrefabRoot();
        var moving = Obj("MovingObjs_grp");
        // The moving group's Rigidbody has drag 2. The speed effects below read this same
        // Rigidbody.
        moving.AddComponent<Rigidbody>().drag = 2f;
        var river = Obj("riverGrp", moving.transform);
        var banks = Obj("bankGrp", moving.transform);

        // The swimmer: its group takes the hits, its model holds the input and the animations.
        var charO = Obj("charOGrp", null, 0, -0.05f, 0);
        // The 0.4 by 0.5 by 0.8 box is kept and later handed to GameStart as the swimmer's
        // collider.
        var charBox = Trigger(charO, new Vector3(0.4f, 0.5f, 0.8f));
        charO.AddComponent<Rigidbody>().isKinematic = true;
        // The detector's references to input, timer, coins and goal effect are set further down,
        // and its level script is set by whichever kind builder runs.
        var detector = charO.AddComponent<CollisionDetector>();
        var model = Obj("swimmer", charO.transform);
        var anim = model.AddComponent<Animator>();
        var input = model.AddComponent<InputControl>();
        var hands = model.AddComponent<HandParticleControl>();
        var feet = model.AddComponent<SplashParticleControl>();
        var speedFx = model.AddComponent<particleSpeedController>();
        var suit = model.AddComponent<SwimSuitColorCtrl>();
        var skin = model.AddComponent<CharSkinCtrl>();
        // One constant sets the time of checkPerfect and of the hand spray in both stroke clips,
        // and also the input's released time, so input and clip events agree on the release point.
        const float release = 0.5f;
        // The right stroke passes false to checkPerfect and the left passes true. Each reset event
        // comes at 1, the clip's length.
        anim.clips["R_stroke"] = Clip(1f, "strokeR_multiplier", (release, "checkPerfect", false), (release, "rightHandSpray", null), (1f, "resetRight", null));
        anim.clips["L_stroke"] = Clip(1f, "strokeL_multiplier", (release, "checkPerfect", true), (release, "leftHandSpray", null), (1f, "resetLeft", null));
        // Unlike the strokes, the kick carries no checkPerfect event, and its events pass null.
        anim.clips["kickTrans"] = Clip(0.5f, "kick_multiplier", (0f, "leftFootSpray", null), (0.5f, "rightFootSpray", null), (0.95f, "addKick", null));
        hands.LeftHandParticle = Particles("leftHandFX", model.transform);
        hands.RightHandParticle = Particles("rightHandFX", model.transform);
        // Through the chained assignment, each foot's particle object is shared by
        // SplashParticleControl and particleSpeedController.
        feet.LeftFootParticle = speedFx.leftFootParticle = Particles("leftFootFX", model.transform);
        feet.RightFootParticle = speedFx.rightFootParticle = Particles("rightFootFX", model.transform);
        speedFx.trailParticle = Particles("trailFX", model.transform);
        speedFx.movingRigidbody = moving.GetComponent<Rigidbody>();
        Obj("swimsuit", model.transform).AddComponent<SkinnedMeshRenderer>();
        // This name matches the swimsuit child created on the previous line, which holds the
        // SkinnedMeshRenderer.
        suit.swimSuitObjName = "swimsuit";
        suit.targetMat = new Material("swimsuit");
        skin.inputScript = input;
        skin.skinParentTrans = Obj("skinParent", model.transform).transform;
        skin.headPieceRootTrans = Obj("headRoot", model.transform).transform;
        skin.skinItemList = Skins();
        skin.shorts = Art("shorts", model.transform);

        // Input is tuned to a 1920 screen height. The pause button's y of 1850 and the prototype's
        // defaultScreenHeight use the same scale.
        input.defaultScreenHeight = 1920;
        input.charAnimator = anim;
        input.releasedAnimationNormalizedTime = release;
        input.animationSpeedMultiplier = 1f;
        input.speedForceRatio = 6f;
        input.baseStrokeMulti = 0.6f;
        input.movingGrp = moving;
        input.charOGrp = charO;
        input.damageTime = 0.5f;
        input.maxSwipeDist = 1f;
        input.maxHorizontalDist = 0.8f;
        input.autoSwimTime = 4f;
        input.rockBreakingTime = 4f;
        // perfectFX is a prefab, a particle system with a DestroyParticleSystem at deadTime 1,
        // handed to input as a template.
        var perfectFx = Prefab("perfectFX");
        perfectFx.AddComponent<ParticleSystem>();
        perfectFx.AddComponent<DestroyParticleSystem>().deadTime = 1f;
        input.perfectFX = perfectFx;

        // The canvas.
        var canvasObj = Ui("GameCanvas", null);
        var canvas = canvasObj.transform;
        canvasObj.AddComponent<Animator>();
        var ui = canvasObj.AddComponent<UIDisplayControl>();
        var screenLanguage = canvasObj.AddComponent<GameScreenLanguage>();
        input.UIScript = ui;
        ui.scoreText = Label("score", canvas, "0");
        ui.popUpRoot = (RectTransform)Ui("scorePopUps", canvas).transform;
        ui.strifeDistance = 300f;
        // The pop-up is built under prefabs rather than the canvas, so it serves as a template.
        // popUpRoot on the canvas is a separate parent.
        var popUp = Ui("scorePopUp", prefabs);
        popUp.AddComponent<TextMeshProUGUI>();
        ui.scorePopUp = popUp.AddComponent<ScorePopUp>();
        // Hidden returns the object it is given, so an object can be hidden and stored in one
        // expression. The same pattern recurs below.
        ui.comboGrp = Hidden(Ui("combo", canvas));
        ui.comboText = Label("comboText", ui.comboGrp.transform);
        screenLanguage.perfectStroke = Label("perfectStrokeLabel", ui.comboGrp.transform);
        // The perfect-stroke label also gets a MeshRenderer and a SetRenderOrder.
        screenLanguage.perfectStroke.gameObject.AddComponent<MeshRenderer>();
        screenLanguage.perfectStroke.gameObject.AddComponent<SetRenderOrder>();
        ui.energyBar = Ui("energyBar", canvas).AddComponent<Image>();
        var coinStorage = canvasObj.AddComponent<CoinStorage>();
        coinStorage.coinText = Label("coinText", canvas);
        input.pauseBtn = Ui("pauseBtn", canvas, 1000, 1850);
        input.powerUp01Grp = Hidden(Ui("powerUp01Grp", canvas));
        input.powerUp01Gauge = Ui("powerUpGauge", input.powerUp01Grp.transform).AddComponent<Image>();
        var countdown = Hidden(Ui("countdown", canvas));

        var sfxObj = Obj("sfx");
        var sfx = sfxObj.AddComponent<GameSFXController>();
        input.SFXScript = sfx;
        sfx.L_stroke = Audio("L_stroke", sfxObj.transform);
        sfx.R_stroke = Audio("R_stroke", sfxObj.transform);
        sfx.kick = Audio("kick", sfxObj.transform);
        sfx.hitRock = Audio("hitRock", sfxObj.transform);
        sfx.goal = Audio("goal", sfxObj.transform);
        sfx.buttonClick = Audio("buttonClick", sfxObj.transform);
        sfx.scoreAudio = Audio("scoreAudio", sfxObj.transform);
        sfx.kickScoreAudio = Audio("kickScoreAudio", sfxObj.transform);
        sfx.perfect = Audio("perfect", sfxObj.transform);
        sfx.fail = Audio("fail", sfxObj.transform);
        sfx.scoreSFX = new AudioClip();
        sfx.kickScoreSFX = new AudioClip();
        var musicObj = Obj("GameMusicOrigin");
        var gameMusic = musicObj.AddComponent<GameMusic>();
        gameMusic.musicName = "GameMusic";
        gameMusic.originMusicName = "GameMusicOrigin";
        Obj("DestroyWrongMusic").AddComponent<DestroyWrongMusic>().musicName = "MenuMusic";
        var services = Obj("Services");
        services.AddComponent<LeaderboardControl>();
        services.AddComponent<SharingController>();

        // The game's managers: timer, energy and the countdown, then the tutorial.
        var manager = Obj("GameManager");
        var timer = manager.AddComponent<GameTimer>();
        var energy = manager.AddComponent<EnergyBarControl>();
        if (kind != 3)
        {
            // The modes and the classic river are timer runs: their energy never runs out and its bar is out of sight.
            energy.energyLevel = Mathf.Infinity;
            Hidden(ui.energyBar.gameObject);
        }
        var gameStart = manager.AddComponent<GameStart>();
        // In the endless river the time text sits inside a hidden timerGrp. In the other two kinds
        // it sits straight on the canvas.
        timer.TimeText = Label("timeText", kind == 3 ? Hidden(Ui("timerGrp", canvas)).transform : canvas);
        // Only the classic river, kind 5, starts the timer at 7 seconds. The other kinds start at
        // 0.
        timer.seconds = kind == 5 ? 7f : 0f;
        timer.timetoNeeded = 3;
        timer.timetoRefillTime = 2f;
        timer.pawTimer = Ui("pawTimer", canvas);
        timer.pawTimer.AddComponent<Animator>();
        // GameStart gets the timer, the hidden countdown group with its text and sound, a fresh
        // AudioSource on the music object, and the swimmer's box collider.
        gameStart.timeScript = timer;
        gameStart.countdownObj = countdown;
        gameStart.countdownText = Label("countdownText", countdown.transform);
        gameStart.countdownSFX = Audio("countdownSFX", sfxObj.transform);
        gameStart.music = musicObj.AddComponent<AudioSource>();
        gameStart.charCollider = charBox;
        detector.inputScript = input;
        detector.timeScript = timer;
        detector.coinScript = coinStorage;
        detector.goalFX = Prefab("goalFX");

        var tutorial = Obj("Tutorial").AddComponent<TutorialLevel>();
        tutorial.poleObj = Hidden(Art("pole", null, 0, 0, 3));
        tutorial.tutorialGrp = Ui("tutorialGrp", canvas);
        // The left and right hints sit at x 270 and 810, both at y 700, with empty text.
        tutorial.strokeHintL = Hint("hintL", tutorial.tutorialGrp.transform, 270);
        tutorial.strokeHintR = Hint("hintR", tutorial.tutorialGrp.transform, 810);
        // Each hint points at the other, and both lines are needed for the link to run both ways.
        tutorial.strokeHintL.anotherScript = tutorial.strokeHintR;
        tutorial.strokeHintR.anotherScript = tutorial.strokeHintL;
        tutorial.circle01 = Ui("circle01", tutorial.tutorialGrp.transform);
        var messages = canvasObj.AddComponent<TutorialMessageDisplay>();
        messages.tutorialBG = Hidden(Ui("tutorialBG", canvas));
        // Each of the fourteen keys becomes a label inside a hidden group named key + "Msg".
        var keys = new[] { "tutorial01", "tutorial02", "tutorial02a", "tutorial03", "tutorial04", "tutorial05", "tutorial05a", "tutorial06", "tutorial07", "tutorial07a", "tutorial08", "tutorial09", "tutorial10", "tutorial11" };
        var texts = new Text[keys.Length];
        for (int i = 0; i < keys.Length; i++) texts[i] = Label(keys[i], Hidden(Ui(keys[i] + "Msg", canvas)).transform);
        // messages holds the groups, not the labels, so messages[i] is the hidden parent of
        // texts[i]. The tuple lines below map texts by index in the order of keys, so adding or
        // moving a key means updating both.
        messages.messages = Array.ConvertAll(texts, t => t.transform.parent.gameObject);
        (screenLanguage.tutorial01, screenLanguage.tutorial02, screenLanguage.tutorial02a, screenLanguage.tutorial03, screenLanguage.tutorial04) = (texts[0], texts[1], texts[2], texts[3], texts[4]);
        (screenLanguage.tutorial05, screenLanguage.tutorial05a, screenLanguage.tutorial06, screenLanguage.tutorial07, screenLanguage.tutorial07a) = (texts[5], texts[6], texts[7], texts[8], texts[9]);
        (screenLanguage.tutorial08, screenLanguage.tutorial09, screenLanguage.tutorial10, screenLanguage.tutorial11) = (texts[10], texts[11], texts[12], texts[13]);

        // The game-over panel; the endless river wires all its buttons, the other two only the main menu.
        var over = Hidden(Ui("gameOverPanel", canvas)).transform;
        ui.gameOverPanel = over.gameObject;
        ui.finalScoreText = Label("finalScore", over);
        screenLanguage.newRecord = Label("newRecordLabel", over);
        // newRecord is the newRecordLabel object itself, hidden at start.
        ui.newRecord = Hidden(screenLanguage.newRecord.gameObject);
        ui.rewardPtText = Label("rewardPoints", over);
        screenLanguage.tryAgain = Label("tryAgainLabel", over);
        screenLanguage.tryAgainENG = Ui("tryAgainENG", over);
        screenLanguage.doublePoint = Label("doublePointLabel", over);
        var menuControl = over.gameObject.AddComponent<GameOverMenuControl>();
        menuControl.fadeWhite = Hidden(Ui("fadeWhite", canvas));
        menuControl.canvas = canvasObj;
        // OverButton with a null handler builds a plain Ui object with no Button. So in kinds 4
        // and 5, restart, ad, share and leaderboard cannot be clicked, and a click command on them
        // prints "no button".
        var restart = OverButton("restartBtn", over, kind == 3 ? menuControl.restart : null);
        screenLanguage.restart = Label("restartLabel", restart);
        screenLanguage.restartENG = Ui("restartENG", restart);
        // The main menu button is wired in every kind.
        var mainMenu = OverButton("mainMenuBtn", over, menuControl.mainMenu);
        screenLanguage.mainMenu = Label("mainMenuLabel", mainMenu);
        screenLanguage.mainMenuENG = Ui("mainMenuENG", mainMenu);
        menuControl.adBtn = OverButton("adBtn", over, kind == 3 ? menuControl.ShowRewardedAd : null).gameObject;
        screenLanguage.rewardMessage = Label("rewardMessage", menuControl.adBtn.transform);
        var share = OverButton("shareBtn", over, kind == 3 ? menuControl.ShareScore : null);
        screenLanguage.share = Label("shareLabel", share);
        screenLanguage.shareENG = Ui("shareENG", share);
        // The lambda reads LeaderboardControl.Instance when clicked, not while the scene is built.
        screenLanguage.leaderboard = Label("leaderboardLabel", OverButton("leaderboardBtn", over, kind == 3 ? () => LeaderboardControl.Instance.ShowLeaderboard() : null));
        // The pause menu starts hidden and, as built here, holds only labels and their ENG
        // objects.
        var pauseMenu = Hidden(Ui("pauseMenu", canvas)).transform;
        screenLanguage.music = Label("musicLabel", pauseMenu);
        screenLanguage.musicENG = Ui("musicENG", pauseMenu);
        screenLanguage.sound = Label("soundLabel", pauseMenu);
        screenLanguage.soundENG = Ui("soundENG", pauseMenu);
        screenLanguage.mainMenu2 = Label("mainMenu2Label", pauseMenu);
        screenLanguage.mainMenu2ENG = Ui("mainMenu2ENG", pauseMenu);
        screenLanguage.languages = cultures;

        // The river's surroundings: banks with their scenery, the theme colours and the background.
        var themes = Obj("themeChanger").AddComponent<StageThemeChanger>();
        // The bank plane sits at z 20. Its MeshRenderer is the only entry in the theme changer's
        // affectedObjects.
        var bankPlane = Art("bankPlane", moving.transform, 0, -0.2f, 20);
        bankPlane.AddComponent<BankPlaneControl>();
        var buoy = Art("buoy", moving.transform, 1.5f, 0, 10);
        buoy.AddComponent<BuoyRotation>();
        themes.bankMats = Materials("bank");
        themes.decoMats = Materials("deco");
        // The MeshRenderer is read from the bankPlane that Art made above.
        themes.affectedObjects = new[] { bankPlane.GetComponent<MeshRenderer>() };
        themes.decoMeshes = new[] { buoy };
        var bankCreator = Obj("bankCreator").AddComponent<RiverBankCreator>();
        bankCreator.colorScript = themes;
        bankCreator.poolRootObj = prefabs.gameObject;
        bankCreator.parentTrans = banks.transform;
        // Each bank gets two trees, two flowers and two stones.
        bankCreator.numOfTrees = 2;
        bankCreator.numOfFlowers = 2;
        bankCreator.numOfStones = 2;
        var bank = Prefab("bank", "ground");
        // Turned as the banks are, this box lies flat over the bank's land, clear of the lanes.
        var ground = bank.AddComponent<BoxCollider>();
        ground.center = new Vector3(0, 1.25f, 0);
        ground.size = new Vector3(13f, 7.5f, 0.2f);
        bankCreator.bankPrefabs = new[] { bank };
        bankCreator.cliffPrefabs = new[] { Prefab("cliff") };
        var tree = Prefab("tree");
        tree.AddComponent<TreeRotation>();
        tree.AddComponent<TreeColorSetter>().treeTops = new[] { Art("treeTop0", tree.transform), Art("treeTop1", tree.transform), Art("treeTop2", tree.transform) };
        bankCreator.treeObjs = new[] { tree };
        var flower = Prefab("flower");
        flower.AddComponent<FlowerColorChanger>().materials = Materials("flower");
        bankCreator.flowerObjs = new[] { flower };
        bankCreator.hillObj = Prefab("hill");
        bankCreator.rockPlates = new[] { Prefab("stone") };
        // The plum and willow trees share one array holding the willow prefab.
        bankCreator.plumTrees = bankCreator.willowTrees = new[] { Prefab("willow") };
        bankCreator.gazeboObj = Prefab("gazebo");
        bankCreator.lanternObj = Prefab("lantern");
        bankCreator.windowObj = Prefab("window");
        bankCreator.bridgeObj = Prefab("bridge");
        menuControl.bankScript = bankCreator;
        var background = Obj("bgCreator").AddComponent<BackgroundObjectCreator>();
        // The four background groups sit at x -8 and 8, the second pair further on at z 65 and 68.
        // Each holds one rock child with a radius of 2.
        background.bgLGrp = BackgroundGroup("bgL", moving.transform, -8, 0);
        background.bgRGrp = BackgroundGroup("bgR", moving.transform, 8, 0);
        background.bgLGrp02 = BackgroundGroup("bgL02", moving.transform, -8, 65);
        background.bgRGrp02 = BackgroundGroup("bgR02", moving.transform, 8, 68);
        background.bgLRocks = background.bgRRocks = new[] { Prefab("bgRock") };
        background.MatGrp = Materials("bgRock");

        // Exactly one builder runs for kinds 3, 4 and 5. Any other kind gets only the shared part
        // above, and no level script is set on the detector.
        if (kind == 3) EndlessRiver(river.transform, detector, timer, menuControl);
        if (kind == 4) GameModes(river.transform, canvas, detector, timer, charO.transform);
        if (kind == 5) ClassicRiver(river.transform, detector);
    }

    static StrokeHint Hint(string name, Transform parent, float x)
    {
        // A hint is an empty label at (x, 700) with a StrokeHint added.
        return Label(name, parent, "", x, 700).gameObject.AddComponent<StrokeHint>();
    }

    static Transform OverButton(string name, Transform parent, Action onClick) =>
        onClick == null ? Ui(name, parent).transform : Btn(name, parent, onClick).transform;

    static GameObject BackgroundGroup(string name, Transform parent, float x, float z)
    {
        var group = Obj(name, parent, x, 0, z);
        Art(name + "Rock", group.transform).AddComponent<BgRockPrefix>().rockRadius = 2f;
        return group;
    }

    /// <summary>A rock: its root carries the Animator a hit plays, its child the collider tagged "obstacle".</summary>
    static GameObject Rock(string name)
    {
        // The root gets the Animator and ObjectDestruction. The child from RockCollider holds the
        // trigger and the exploding behaviour.
        var root = Prefab(name);
        root.AddComponent<Animator>();
        root.AddComponent<ObjectDestruction>();
        RockCollider(root.transform);
        return root;
    }

    static GameObject RockCollider(Transform parent)
    {
        // Every call makes its own explosion prefab, a particle system that TimedDestruction
        // removes with time 1, and gives it to this rock's ExplodingRock.
        var rock = Art("rock", parent);
        rock.tag = "obstacle";
        Trigger(rock, new Vector3(0.6f, 0.6f, 0.6f));
        var explosion = Prefab("explosion");
        explosion.AddComponent<ParticleSystem>();
        explosion.AddComponent<TimedDestruction>().time = 1f;
        rock.AddComponent<ExplodingRock>().explodingFX = explosion;
        return rock;
    }

    static void EndlessRiver(Transform river, CollisionDetector detector, GameTimer timer, GameOverMenuControl menuControl)
    {
        // One LevelCreator03 serves both the detector and the game-over menu.
        var level = Obj("levelCreator").AddComponent<LevelCreator03>();
        detector.levelScript03 = menuControl.levelScript = level;
        level.parentTrans = river;
        // Lanes(20) gives the spawn positions here. The other kinds use Lanes(0), and the
        // prototype uses Lanes(50).
        level.spawnPositions = Lanes(20);
        level.nextLevelLength = 12f;
        level.obstacleDistance = 12f;
        level.timeScript = timer;
        // rock_0 gets the Animator and ObjectDestruction a Rock root gets but no collider child.
        // The colliding obstacle is a bare RockCollider under prefabs.
        level.rock_0 = Prefab("rock_0");
        level.rock_0.AddComponent<Animator>();
        level.rock_0.AddComponent<ObjectDestruction>();
        level.obstacleObjs = new[] { RockCollider(prefabs) };
        level.foodGrp = Prefab("foodGrp", "timeto02", 0.6f);
        level.foodGrp.AddComponent<timeto02Ctrl>();
        var food = Prefab("food");
        food.AddComponent<Animator>();
        // Food spins only about the y axis, at 90 per unit of time.
        food.AddComponent<ObjectRotation>().rotationSpeed = new Vector3(0, 90, 0);
        food.AddComponent<ShineFXRandomizer>();
        level.foodObjs = new[] { food };
        level.bridgeObj = Prefab("riverBridge");
    }

    static void GameModes(Transform river, Transform canvas, CollisionDetector detector, GameTimer timer, Transform charO)
    {
        var creator = Obj("ObjectCreator");
        // All five creator components share the ObjectCreator object, and LevelCreator02 holds the
        // four mode creators.
        var levels = creator.AddComponent<LevelCreator02>();
        var mode01 = creator.AddComponent<GameMode01Creator>();
        var mode02 = creator.AddComponent<GameMode02Creator>();
        var mode03 = creator.AddComponent<GameMode03Creator>();
        var mode04 = creator.AddComponent<GameMode04Creator>();
        detector.levelScript02 = levels;
        levels.timeScript = timer;
        (levels.mode01Script, levels.mode02Script, levels.mode03Script, levels.mode04Script) = (mode01, mode02, mode03, mode04);
        // One goal prefab with a 3 by 2 by 0.5 trigger is shared by all four modes.
        var goal = Prefab("goal", "checkpoint");
        Trigger(goal, new Vector3(3f, 2f, 0.5f));
        var description = Hidden(Ui("description", canvas));
        var descriptionText = Label("descriptionText", description.transform);
        // The four descriptions line up by index with mode01 to mode04 in the modes array.
        string[] descriptions = { "Swim to the goal", "Dodge the moving rocks", "Find the way through the rocks", "Watch out for the bear paws" };
        GameModeCreator[] modes = { mode01, mode02, mode03, mode04 };
        for (int i = 0; i < 4; i++)
        {
            modes[i].goalObj = goal;
            modes[i].parentTrans = river;
            modes[i].descriptionGrp = description;
            modes[i].descriptionText = descriptionText;
            modes[i].modeDescription = descriptions[i];
        }

        mode02.obstacles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each of the three obstacles waits up 1, moves 0.5 and stays low 1 at speed 1, gets
            // an ObjectDestruction02 at zPos -5, and carries its own rock collider child.
            var obstacle = Prefab("gm02Obstacle" + i);
            obstacle.AddComponent<Animator>();
            var movement = obstacle.AddComponent<GM02ObstacleMovement>();
            (movement.upTime, movement.movingTime, movement.lowTime, movement.speed) = (1f, 0.5f, 1f, 1f);
            obstacle.AddComponent<ObjectDestruction02>().zPos = -5f;
            RockCollider(obstacle.transform);
            mode02.obstacles[i] = obstacle;
        }
        // The order walks the three obstacles by index, 0, 1, 2.
        mode02.obstacleOrder = new[] { 0, 1, 2 };
        mode02.spawnPositions = Lanes(0);
        mode02.distBetween = 10f;
        mode02.timeBetween = 1f;

        // Mode 3 uses three full rocks, each with an Animator root and a collider child.
        mode03.rocks = new[] { Rock("gm03Rock0"), Rock("gm03Rock1"), Rock("gm03Rock2") };
        mode03.autoSwimStartObj = Prefab("autoSwimStart", "powerUp01", 0.6f);
        mode03.distanceBetween = 8f;
        mode03.spawnPositions = Lanes(0);

        var paw = Prefab("bearPaw", "bearPaw");
        Trigger(paw, new Vector3(0.6f, 1f, 0.6f));
        var pawAnim = paw.AddComponent<bearPawAnim>();
        (pawAnim.speed, pawAnim.angularSpeed, pawAnim.delayedTime) = (1f, 90f, 1f);
        // The paw has a 0.6 by 1 by 0.6 trigger, animation speed 1, angular speed 90, delay 1 and
        // movement speed 4.
        paw.AddComponent<GM04ObstacleMovement>().speed = 4f;
        Art("pawSpin", paw.transform);
        mode04.bearPaw = paw;
        // The three spawn points sit at x -0.8, 0 and 0.8, one unit up and 25 ahead.
        mode04.spawnPositions = new[] { new Vector3(-0.8f, 1f, 25f), new Vector3(0, 1f, 25f), new Vector3(0.8f, 1f, 25f) };
        mode04.timeBetween = 2f;
        mode04.charOGrp = charO;
        mode04.stopperObj = Prefab("stopper", "gm04Stopper");
        // The stopper's trigger has the same 3 by 2 by 0.5 size as the goal's.
        Trigger(mode04.stopperObj, new Vector3(3f, 2f, 0.5f));
        mode04.stopperObj.AddComponent<GM04Stopper>();
    }

    static void ClassicRiver(Transform river, CollisionDetector detector)
    {
        var level = Obj("levelCreator").AddComponent<LevelCreator>();
        detector.levelScript = level;
        level.parentTrans = river;
        // The classic level has a length of 50 and spawns on Lanes(0).
        level.levelLength = 50f;
        level.spawnPositions = Lanes(0);
        level.obstacleObjs = new[] { Rock("classicRock") };
        level.coinObj = Prefab("coin", "coin", 0.6f);
        level.coinObj.AddComponent<CoinAnimation>().rotateSpeed = 90f;
        level.timetoObj = Prefab("timeto", "timeto", 0.4f);
        level.powerUps = new[] { Prefab("powerUp01", "powerUp01", 0.6f), Prefab("powerUp02", "powerUp02", 0.6f), Prefab("powerUp03", "powerUp03", 0.6f) };
        // The paw spawns 6 ahead on the middle line.
        level.pawSpawnPos = new Vector3(0, 0, 6f);
        level.bearPaw = Prefab("classicPaw", "bearPaw");
        // The classic paw's trigger is 1 by 1 by 2, larger than mode 4's paw.
        Trigger(level.bearPaw, new Vector3(1f, 1f, 2f));
        level.bearPaw.AddComponent<BearPawCtrl>().swipeSpeed = 8f;
        level.pawIndicator = Prefab("pawIndicator");
        level.pawIndicator.AddComponent<BearPawFollow>();
        level.bearPawTrigger = Prefab("pawTrigger", "pawTrigger", 0.6f);

        // Placed in the river: in the middle lane a coin, three timetos' worth, auto-swim and the rock
        // breaker; in the left lane the paw trigger.
        Placed(level.coinObj, river, 0, 8);
        // Along the river the z order is coin 8, powerUp03 10, paw trigger 12, powerUp01 14 and
        // powerUp02 17.
        Placed(level.powerUps[2], river, 0, 10);
        Placed(level.powerUps[0], river, 0, 14);
        Placed(level.powerUps[1], river, 0, 17);
        Placed(level.bearPawTrigger, river, -0.8f, 12);
    }

    static void Placed(GameObject prefab, Transform river, float x, float z)
    {
        // Instantiate appends "(Clone)" to a copy's name. Resetting it to the prefab's name lets
        // pos and Named find the placed object by that name.
        var placed = UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity, river);
        placed.name = prefab.name;
    }

    static void Prototype()
    {
        // The prototype starts its own prefab root too, before any Prefab call.
        NewPrefabRoot();
        var moving = Obj("MovingObjs_grp");
        moving.AddComponent<Rigidbody>().drag = 1f;
        // Here the drag is 1, and DefaultWaterMoving applies a constant forceZ of 3.
        moving.AddComponent<DefaultWaterMoving>().forceZ = 3f;
        var spawner = Obj("spawner").AddComponent<InstantiateObj>();
        spawner.distanceBetween = 5f;
        spawner.maxDistance = 100f;
        spawner.checkpointDis = 50f;
        spawner.checkpointObj = Prefab("checkpoint", "checkpoint", 1f);
        spawner.obstacleObjs = new[] { Prefab("protoRock", "obstacle", 0.6f) };
        spawner.coinObj = Prefab("protoCoin", "coin", 0.6f);
        spawner.timetoObj = Prefab("protoTimeto", "timeto", 0.4f);
        // tometoNum is 3.
        spawner.tometoNum = 3;
        spawner.parentTrans = moving.transform;
        // Each lane point from Lanes(50) becomes a root object named spawnPoint, and the spawner
        // keeps their transforms rather than the raw points.
        spawner.spawnPositions = Array.ConvertAll(Lanes(50), p => Obj("spawnPoint", null, p.x, p.y, p.z).transform);

        var swimmer = Obj("protoSwimmer");
        var touch = swimmer.AddComponent<TouchControl>();
        touch.strokeAnim = Obj("upperBody", swimmer.transform).AddComponent<Animator>();
        touch.lowerBody = Obj("lowerBody", swimmer.transform);
        touch.kickAnim = touch.lowerBody.AddComponent<Animator>();
        touch.movingGrp = moving;
        var canvas = Ui("ProtoCanvas", null).transform;
        // The energy meters sit at x 100 and 980, both at y 400.
        touch.leftEnergyMeter = (RectTransform)Ui("leftMeter", canvas, 100, 400).transform;
        touch.rightEnergyMeter = (RectTransform)Ui("rightMeter", canvas, 980, 400).transform;
        (touch.defaultEnergyLevel, touch.defaultScreenHeight, touch.maxEnergy, touch.maxKickEnergy) = (5f, 1920f, 10f, 10f);
        (touch.energyFillRatio, touch.energyConsumeRate, touch.energySpeedRatio, touch.kickFillRate) = (0.15f, 0.5f, 0.13f, 2f);
        // Both levers sit at y 960, half the 1920 screen height, which is also their
        // defaultHeight. Only the left one sets leftLever.
        var leftLever = Ui("leverL", canvas, 150, 960).AddComponent<DragControl>();
        (leftLever.defaultHeight, leftLever.leftLever) = (960f, true);
        Ui("leverR", canvas, 930, 960).AddComponent<DragControl>().defaultHeight = 960f;
        // The force cube sits at x 3 with a Rigidbody and a forceTest.
        var cube = Art("forceCube", null, 3, 0, 0);
        cube.AddComponent<Rigidbody>();
        cube.AddComponent<forceTest>();
        Obj("fps").AddComponent<FPSDisplay>();
        Obj("multiplayer").AddComponent<MupltiplayerLevelCreator>();
    }
}

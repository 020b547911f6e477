// Scenes 0 to 2: the main menu, the character menu and the loading screen.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainMenu()
    {
        // The camera sits at y 1, z -10. Its aspect corrector gets size 5 and a 9:16 default
        // ratio, which is 0.5625.
        var camera = Obj("Main Camera", null, 0, 1, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var aspect = camera.AddComponent<ScreenAspectCorrector>();
        aspect.size = 5f;
        aspect.defaultRatio = 9f / 16f;
        Obj("FpsCtrl").AddComponent<FpsCtrl>();
        var musicSource = MenuMusicObj();
        // The menu's DestroyWrongMusic names GameMusic, while the river scenes give theirs
        // MenuMusic and name their own music GameMusic.
        Obj("DestroyWrongMusic").AddComponent<DestroyWrongMusic>().musicName = "GameMusic";
        var sfxGrp = Obj("sfxGrp");
        Obj("MainMenuSFX").AddComponent<MainMenuSFXControl>().buttonClick = Audio("buttonClick", sfxGrp.transform);
        // The leaderboard component is kept so that the option panel's leaderboard button below
        // can call ShowLeaderboard on it.
        var leaderboard = Obj("Leaderboard").AddComponent<LeaderboardControl>();

        // This same character object is handed to start.charModel further down, next to the
        // Animator and the position and dress components added here.
        var character = Art("menuCharacter", null, 0, 0, 0);
        character.AddComponent<Animator>();
        character.AddComponent<MainMenuCharPosCtrl>();
        character.AddComponent<CharDressControl>();

        // All four menu scripts sit on the one canvas object, and every panel below is its child,
        // so each button and label wired here lives under MenuCanvas.
        var canvas = Ui("MenuCanvas", null).transform;
        var start = canvas.gameObject.AddComponent<StartMenu>();
        var language = canvas.gameObject.AddComponent<StartMenuLanguage>();
        var options = canvas.gameObject.AddComponent<OptionMenu>();
        var highScores = canvas.gameObject.AddComponent<HighScoreMenu>();

        // Skins() is called separately for each scene's consumer. In CharMenu, by contrast, one
        // result is shared by three components.
        start.skinItemList = Skins();
        start.charModel = character;
        start.headObjRoot = Obj("menuHeadRoot").transform;
        start.tutorial = Ui("helpPanel", canvas);
        start.highScorePanel = Ui("scorePanel", canvas);
        start.optionPanel = Ui("optionPanel", canvas);
        start.gameModeMenu = Ui("gameModeMenu", canvas);
        start.creditPanel = Ui("creditPanel", canvas);
        // These are short names for three panel transforms that the close buttons, help labels,
        // score labels and option controls below are parented to.
        Transform help = start.tutorial.transform, scores = start.highScorePanel.transform, option = start.optionPanel.transform;

        language.maintitle = Label("titleLabel", canvas);
        // Each Label is made under the button MenuBtn returns. The label goes to the language
        // script and the click goes to a StartMenu method.
        language.play = Label("playLabel", MenuBtn("playBtn", canvas, start.showGameSelector).transform);
        language.changeSkin = Label("changeSkinLabel", MenuBtn("changeSkinBtn", canvas, start.charSelect).transform);
        language.help = Label("helpLabel", MenuBtn("helpBtn", canvas, start.showTut).transform);
        language.options = Label("optionsLabel", MenuBtn("optionsBtn", canvas, start.showOptionPanel).transform);
        // The scores button gets no label, so the language script holds nothing for it.
        MenuBtn("scoresBtn", canvas, start.showScorePanel);
        language.credits = Label("creditsLabel", MenuBtn("creditsBtn", canvas, start.showCreditPanel).transform);

        // The lambdas capture start and call playGame only when clicked, passing 2, 4 or 5.
        MenuBtn("riverBtn", start.gameModeMenu.transform, () => start.playGame(2));
        MenuBtn("modesBtn", start.gameModeMenu.transform, () => start.playGame(4));
        MenuBtn("classicBtn", start.gameModeMenu.transform, () => start.playGame(5));
        MenuBtn("selectorCloseBtn", start.gameModeMenu.transform, start.hideGameSelector);
        // Each panel's close button sits inside that panel and calls the hide method matching the
        // show method used above.
        MenuBtn("helpCloseBtn", help, start.hideTut);
        MenuBtn("scoresCloseBtn", scores, start.hideScorePanel);
        MenuBtn("creditsCloseBtn", start.creditPanel.transform, start.hideCreditPanel);
        MenuBtn("optionsCloseBtn", option, start.hideOptionPanel);
        language.help01 = Label("help01", help);
        language.help02 = Label("help02", help);
        language.help03 = Label("help03", help);
        language.help04 = Label("help04", help);
        language.help05 = Label("help05", help);
        // The five score labels, in order, form the array that highScores fills.
        highScores.scores = new[] { Label("score1", scores), Label("score2", scores), Label("score3", scores), Label("score4", scores), Label("score5", scores) };

        // Options gets the music source MenuMusicObj returned above and the sfxGrp that holds
        // buttonClick, so its switches reach the same audio objects the menu plays.
        options.musicSource = musicSource;
        options.sfxGrp = sfxGrp;
        language.optionsTitle = Label("optionsTitle", option);
        // Each switch button carries its label and a bar as children. The bar goes to options and
        // the label to the language script.
        var musicBtn = MenuBtn("musicBtn", option, options.switchMusic).transform;
        language.music = Label("musicLabel", musicBtn);
        options.musicBar = Ui("musicBar", musicBtn);
        var soundBtn = MenuBtn("soundBtn", option, options.switchSfx).transform;
        language.sound = Label("soundLabel", soundBtn);
        options.sfxBar = Ui("sfxBar", soundBtn);
        var tutorialBtn = MenuBtn("tutorialBtn", option, options.switchTutorial).transform;
        language.tutorial = Label("tutorialLabel", tutorialBtn);
        options.tutorialBar = Ui("tutorialBar", tutorialBtn);
        // tutorialOffLabel sits inside tutorialBar, not directly on the button.
        language.tutorialOff = Label("tutorialOffLabel", options.tutorialBar.transform);
        language.language = Label("languageLabel", MenuBtn("languageBtn", option, language.changeLanguage).transform);
        language.gameCenter = Label("leaderboardLabel", MenuBtn("leaderboardBtn", option, leaderboard.ShowLeaderboard).transform);
        language.purchaseSeasonpass = Label("seasonPassLabel", MenuBtn("seasonPassBtn", option, options.showIapPanel).transform);
        language.restorePurchase = Label("restoreLabel", MenuBtn("restoreBtn", option, options.showRestorePnael).transform);

        // The purchase and restore buttons belong to the store plug-in, which is not part of these scripts.
        options.panelBG = Ui("panelBG", canvas);
        options.iapPanel = Ui("iapPanel", canvas);
        language.iap = Label("iapLabel", options.iapPanel.transform);
        // iapYesBtn gets a label from the language script, while restoreYesBtn below gets none.
        language.yes = Label("iapYesLabel", Btn("iapYesBtn", options.iapPanel.transform, null).transform);
        language.no = Label("iapNoLabel", MenuBtn("iapNoBtn", options.iapPanel.transform, options.hideIapPanel).transform);
        options.restorePanel = Ui("restorePanel", canvas);
        Btn("restoreYesBtn", options.restorePanel.transform, null);
        MenuBtn("restoreNoBtn", options.restorePanel.transform, options.hideRestorePanel);
        options.restoreResultPanel = Ui("restoreResultPanel", canvas);
        options.restoreResult = Label("restoreResult", options.restoreResultPanel.transform);
        MenuBtn("restoreOkBtn", options.restoreResultPanel.transform, options.hideRestoreResultPanel);
        // The two skin names match the keys CharMenu gives its third head and third tail,
        // "skinHead" + 2 and "skinTail" + 2.
        canvas.gameObject.AddComponent<IAPController>().skinNames = new[] { "skinHead2", "skinTail2" };
        options.purchaseResultPanel = Ui("purchaseResultPanel", canvas);
        language.iapResult = Label("iapResultLabel", options.purchaseResultPanel.transform);
        MenuBtn("purchaseOkBtn", options.purchaseResultPanel.transform, options.hidePurchaseResultPanel);
        // All three menu scenes hand their language scripts the same cultures value.
        language.languages = cultures;
    }

    static void CharMenu()
    {
        // The music object is built for this scene too, but its source is not kept here.
        MenuMusicObj();
        var canvas = Ui("CharCanvas", null).transform;
        var names = canvas.gameObject.AddComponent<NameController>();
        var menu = canvas.gameObject.AddComponent<CharMenu>();
        var language = canvas.gameObject.AddComponent<CharMenuLanguage>();
        var iap = canvas.gameObject.AddComponent<IAPController>();
        var icon = canvas.gameObject.AddComponent<HeadIconControl>();

        // The chained assignment shares one Skins() result among the menu, the name controller and
        // the head icon, so all three hold the same list object.
        menu.skinItemList = names.skinItemList = icon.skinItemList = Skins();
        icon.maskTrans = (RectTransform)Ui("headIconMask", canvas).transform;
        menu.headPieces = new GameObject[3];
        menu.buttPieces = new GameObject[3];
        // Builds three heads and three tails. Index 0 is the default at price 0, index 1 costs 500
        // for the head and 800 for the tail, and index 2 has price 0 and is not a default.
        for (int i = 0; i < 3; i++)
        {
            menu.headPieces[i] = Piece("head" + i, "skinHead" + i, i == 1 ? 500 : 0, i == 0);
            menu.buttPieces[i] = Piece("tail" + i, "skinTail" + i, i == 1 ? 800 : 0, i == 0);
            // Only the non-default tails, indices 1 and 2, get an Animator and a
            // MainMenuButtPosCtrl.
            if (i > 0)
            {
                menu.buttPieces[i].AddComponent<Animator>();
                menu.buttPieces[i].AddComponent<MainMenuButtPosCtrl>();
            }
        }
        // The index 2 pieces are the exclusive skins. Their keys, skinHead2 and skinTail2, are the
        // same strings given to skinNames on the next line.
        iap.exclusiveSkins = new[] { menu.headPieces[2], menu.buttPieces[2] };
        iap.skinNames = new[] { "skinHead2", "skinTail2" };

        names.upperTitle = Label("upperTitle", canvas);
        names.upperTitleHalf = Ui("upperTitleHalf", canvas);
        names.lowerTitleHalf = Ui("lowerTitleHalf", canvas);
        names.lowerTitle = Label("lowerTitle", names.lowerTitleHalf.transform);
        // Each language group holds just the one title label that the name controller also holds.
        language.namesGrpTop = new[] { names.upperTitle };
        language.namesGrpBot = new[] { names.lowerTitle };
        // The menu gets the same two half objects the name controller holds, so both scripts act
        // on one pair of UI objects.
        menu.halfText01 = names.upperTitleHalf;
        menu.halfText02 = names.lowerTitleHalf;
        menu.pointerL = Ui("pointerL", canvas);
        menu.pointerR = Ui("pointerR", canvas);
        menu.coinText = Label("coinText", canvas);
        language.rewardPts = Label("rewardPtsLabel", canvas);

        Btn("nextHeadBtn", canvas, menu.nextHeadPiece);
        Btn("prevHeadBtn", canvas, menu.prevHeadPiece);
        Btn("nextTailBtn", canvas, menu.nextButtPiece);
        Btn("prevTailBtn", canvas, menu.prevButtPiece);
        // The head button passes "head" to showConfirmPanel and the tail button passes "butt", the
        // word the tail fields use.
        menu.buyHeadBtn = Btn("buyHeadBtn", canvas, () => menu.showConfirmPanel("head")).gameObject;
        language.purchase01 = Label("buyHeadLabel", menu.buyHeadBtn.transform);
        // The price labels are created under their buy buttons but are stored in no script.
        Label("buyHeadPrice", menu.buyHeadBtn.transform);
        menu.buyButtBtn = Btn("buyTailBtn", canvas, () => menu.showConfirmPanel("butt")).gameObject;
        language.purchase02 = Label("buyTailLabel", menu.buyButtBtn.transform);
        Label("buyTailPrice", menu.buyButtBtn.transform);
        menu.iapHeadBtn = Btn("iapHeadBtn", canvas, menu.showIapPanel).gameObject;
        language.seasonPass = Label("seasonPassLabel", menu.iapHeadBtn.transform);
        menu.iapButtBtn = Btn("iapTailBtn", canvas, menu.showIapPanel).gameObject;
        language.seasonPass02 = Label("seasonPass02Label", menu.iapButtBtn.transform);
        menu.startBtn = Btn("startBtn", canvas, menu.startGame);
        language.go = Label("goLabel", menu.startBtn.transform);
        language.back = Label("backLabel", Btn("backBtn", canvas, menu.back).transform);
        // The reset button gets no label and calls resetPlayerPrefs directly.
        Btn("resetBtn", canvas, menu.resetPlayerPrefs);
        language.get = Label("getLabel", Btn("getPointsBtn", canvas, menu.giveRewardPoints).transform);
        language.get2 = Label("get2Label", canvas);

        menu.panelBG = Ui("panelBG", canvas);
        menu.exchangePanel = Ui("exchangePanel", canvas);
        menu.exchangePanel.AddComponent<Animator>();
        menu.confirmMsg = Label("confirmMsg", menu.exchangePanel.transform);
        language.yes = Label("confirmYesLabel", Btn("confirmYesBtn", menu.exchangePanel.transform, menu.confirmPurchase).transform);
        // The No button calls hideConfirmPanel with true.
        language.no = Label("confirmNoLabel", Btn("confirmNoBtn", menu.exchangePanel.transform, () => menu.hideConfirmPanel(true)).transform);
        menu.resultPanel = Ui("resultPanel", canvas);
        menu.resultPanel.AddComponent<Animator>();
        // resultMsg is created but kept by no script.
        Label("resultMsg", menu.resultPanel.transform);
        language.ok = Label("okLabel", Btn("resultOkBtn", menu.resultPanel.transform, menu.hidePurchasePanel).transform);
        // The purchase button belongs to the store plug-in, which is not part of these scripts.
        menu.iapPanel = Ui("iapPanel", canvas);
        language.iap = Label("iapLabel", menu.iapPanel.transform);
        language.yes2 = Label("iapYesLabel", Btn("iapYesBtn", menu.iapPanel.transform, null).transform);
        language.no2 = Label("iapNoLabel", Btn("iapNoBtn", menu.iapPanel.transform, menu.hideIapPanel).transform);
        menu.purchaseResultPanel = Ui("purchaseResultPanel", canvas);
        language.iapResult = Label("iapResultLabel", menu.purchaseResultPanel.transform);
        Btn("purchaseOkBtn", menu.purchaseResultPanel.transform, menu.hidePurchaseResultPanel);
        language.languages = cultures;
    }

    /// <summary>
    /// Wraps an Art object in a CheckSkinUnlock. The object name doubles as itemName, keyName gets
    /// key, and state starts at 1 only for a default piece and 0 for the rest.
    /// </summary>
    static GameObject Piece(string name, string key, int price, bool isDefault)
    {
        var piece = Art(name, null);
        var unlock = piece.AddComponent<CheckSkinUnlock>();
        unlock.keyName = key;
        unlock.itemName = name;
        unlock.state = isDefault ? 1 : 0;
        unlock.price = price;
        return piece;
    }

    static void Loading()
    {
        var canvas = Ui("LoadingCanvas", null).transform;
        var load = canvas.gameObject.AddComponent<LoadManager>();
        // The scene to load is named by the string "Game", not given as a build index.
        load.scene = "Game";
        load.progressIcons = new Image[6];
        // Six slots, icon1 to icon6, each with its own Image. Only three sprites are supplied, so
        // there are more slots than sprites.
        for (int i = 0; i < 6; i++) load.progressIcons[i] = Ui("icon" + (i + 1), canvas).AddComponent<Image>();
        load.progressSprites = new[] { new Sprite { name = "fish" }, new Sprite { name = "leaf" }, new Sprite { name = "shell" } };
        var language = canvas.gameObject.AddComponent<LoadingScreenLanguage>();
        language.loading = Label("loadingLabel", canvas);
        language.languages = cultures;
    }
}

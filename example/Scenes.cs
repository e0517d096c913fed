/*
 * Builds the game's scenes in code whenever SceneManager reports one loaded, matching each by
 * name. Install subscribes to sceneLoaded once and dispatches to BuildFirst or BuildBattle;
 * startObject is read at every load, so a later Install call can change whether the first scene
 * gets a GameStarter. Objects are built with their GameObject inactive, so added components do not
 * wake until their references are wired, and then they are activated. Add hands each name and
 * value pair to Host.Set, while Child and Ui make RectTransform objects under a parent.
 */
using System;
using System.Collections.Generic;
using ObmeLin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds each scene from the game's classes the way Unity loads it. Objects are
/// built inactive, their serialized fields set as the editor would, then activated.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This must equal the scene name that SceneManager reports; DataConfig maps LOBBY_SCENE to the
    /// same string.
    /// </summary>
    public const string First = "00 MainMenu";
    public const string Battle = "01 Battle";

    /// <summary>
    /// installed keeps repeat Install calls from adding a second sceneLoaded handler.
    /// </summary>
    static bool installed, startObject;

    /// <summary>Builds each scene when SceneManager loads it; withStart puts the start object in the first scene.</summary>
    public static void Install(bool withStart = true)
    {
        // This is set before the installed check, so a repeat call still changes what the next
        // first-scene load builds.
        startObject = withStart;
        if (installed)
            return;
        installed = true;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // Scenes with any other name load with nothing added.
            if (scene.name == First)
                BuildFirst(startObject);
            else if (scene.name == Battle)
                BuildBattle();
        };
    }

    public static void BuildFirst(bool withStart = true)
    {
        BuildProfile();
        BuildAudio();
        BuildShop();
        // GameStarter comes last, so its Awake, which starts Context, analytics and the more-games
        // load, runs after the data, audio and shop objects already exist.
        if (withStart)
            Activate(new GameObject("GameStarter"), go => go.AddComponent<GameStarter>());
    }

    /// <summary>DataController with the player's profile beside it.</summary>
    public static ProfileUserController BuildProfile()
    {
        return Activate(new GameObject("DataController"), go =>
        {
            // Both components are added while inactive, so when DataController wakes, its
            // GetComponent<ProfileUserController> already finds the profile.
            go.AddComponent<DataController>();
            return go.AddComponent<ProfileUserController>();
        });
    }

    public static AudioAssistant BuildAudio()
    {
        return Activate(new GameObject("AudioAssistant"), go =>
        {
            var clips = new List<AudioClip>();
            // These names are what AudioAssistant.Shot matches against; each clip carries only its
            // name.
            foreach (string clip in new[] { StringHelper.WIN, StringHelper.LOSE, StringHelper.WIN_BOARD, StringHelper.SOUND_BUTTON, "star_ping_1", "star_ping_2", "star_ping_3" })
                clips.Add(new AudioClip { name = clip });
            // AudioAssistant.Awake sets music.volume, so music must be assigned here, before
            // Activate wakes the component.
            return Add<AudioAssistant>(go, "music", go.AddComponent<AudioSource>(), "sfx", go.AddComponent<AudioSource>(), "listClips", clips);
        });
    }

    public static InAppShop BuildShop()
    {
        var offers = new List<GemData>
        {
            new GemData { id = "gem_pack_small", descriptText = "100 gems", priceLocal = "$0.99", amountGem = 100, amountStamina = 10 },
            new GemData { id = "gem_pack_big", descriptText = "600 gems", priceLocal = "$4.99", amountGem = 600, amountStamina = 60, isHot = true }
        };
        // The offers reach the shop through its listGemData field.
        return Activate(new GameObject("InAppShop"), go => Add<InAppShop>(go, "listGemData", offers));
    }

    /// <summary>The battle scene: event hub first, then the HUD, tutorial, game-over and pause.</summary>
    public static GameObject BuildBattle()
    {
        var root = new GameObject("Battle");
        // The root stays inactive until the end of BuildBattle, so no battle component wakes
        // half-wired.
        root.SetActive(false);
        root.AddComponent<EventGamePlayManager>();
        Add<SceneCampaignController>(root, "isAllowShow", true);
        Add<PopUpManager>(root, "objExchangeStamina", Child(root, "ExchangeStaminaPopup", false));

        GameObject camera = Child(root, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>();
        camera.AddComponent<CameraController>();

        GameObject manaBar = Child(root, "ManaBar");
        ManaController mana = manaBar.AddComponent<ManaController>();
        // Public fields are assigned directly; each UI element sits on its own child of the bar.
        mana.imgFill = Ui<Image>(manaBar, "Fill");
        mana.txtCurrentManaShow = Ui<Text>(manaBar, "Mana");
        mana.txtRequireQuantityUpdateMana = Ui<Text>(manaBar, "UpgradeCost");
        mana.txtMaxCurrent = Ui<Text>(manaBar, "MaxMana");
        mana.txtLevel = Ui<Text>(manaBar, "Level");
        mana.btUpManaMax = Ui<Button>(manaBar, "Upgrade");
        mana.objNoteUpgrade = Child(manaBar, "UpgradeHint");
        // PlayerController shares the same ManaController instance.
        Add<PlayerController>(root, "manaController", mana);

        GameObject damage = Child(root, "DamageNumbers");
        // This inactive child is the template handed over as objPrefabText.
        GameObject damageText = Child(damage, "DamageText", false);
        Add<ElementShowTakeHP>(damageText, "txtHp", damageText.AddComponent<Text>());
        UIShowTakeHpController damageNumbers = Add<UIShowTakeHpController>(damage, "objPrefabText", damageText);
        // The colours are appended after Add returns, so they follow whatever the list already
        // holds.
        damageNumbers.listColorTakeDamage.AddRange(new[] { Color.white, new Color(1, 0, 0), new Color(0, 1, 0) });

        GameObject tutorial = Child(root, "Tutorial");
        UITutorialLevel0 tut = tutorial.AddComponent<UITutorialLevel0>();
        tut.canvasUI = tutorial.AddComponent<Canvas>();
        tut.btTutorial = Ui<Button>(tutorial, "Next");
        tut.objMaskDark = Child(tutorial, "MaskDark");
        tut.objMaskWhite = Child(tutorial, "MaskWhite");
        tut.objNPC = Child(tutorial, "NPC");
        // The character and speech objects sit under the NPC object, not under the tutorial root.
        tut.objNPCCHaracter = Child(tut.objNPC, "Character");
        tut.objTxt = Child(tut.objNPC, "Speech");
        tut.txtNPC = tut.objTxt.AddComponent<Text>();
        tut.objHand = Child(tutorial, "Hand");
        tut.iconHand = Child(tut.objHand, "Icon");
        tut.iconHand.AddComponent<Canvas>();
        Add<SceneGameController>(root, "uiTutorialLevel0", tut, "uiShowTakeHpController", damageNumbers);

        BuildGameOver(root);

        // The pause panel starts hidden, with BackObj beside PauseManager.
        GameObject pause = Child(root, "Pause", false);
        pause.AddComponent<BackObj>();
        Add<PauseManager>(pause, "btnQuit", Ui<Button>(pause, "Quit"), "btnResume", Ui<Button>(pause, "Resume"), "btnRetry", Ui<Button>(pause, "Retry"),
            "sldSFX", Ui<Slider>(pause, "SFX"), "sldSound", Ui<Slider>(pause, "Music"), "imgPause", Ui<Image>(root, "PauseIcon"),
            "sprPauseOn", new Sprite { name = "pause_on" }, "sprPauseOff", new Sprite { name = "pause_off" });
        // GetComponent works on the inactive panel, so the root's PauseButton opens the pause
        // through this listener.
        Ui<Button>(root, "PauseButton").onClick.AddListener(pause.GetComponent<PauseManager>().OpenPause);

        // With time set to 1, the inactive HitEffect object is given to DestroyAfter.
        Add<DestroyAfter>(Child(root, "HitEffect", false), "time", 1f);
        root.SetActive(true);
        return root;
    }

    static void BuildGameOver(GameObject root)
    {
        GameObject panel = Child(root, "GameOver");
        GameObject win = Child(panel, "Win", false);
        GameObject rewardPrefab = Child(panel, "RewardItem", false);
        Add<RewardItemElement>(rewardPrefab, "imgBounder", Ui<Image>(rewardPrefab, "Border"), "imgAvatar", Ui<Image>(rewardPrefab, "Avatar"),
            "objectCanvas", rewardPrefab, "order", 5);
        GameObject starRow = Child(win, "Stars");
        // Three stars, three animations and three listString entries stand at the same indexes.
        var stars = new GameObject[3];
        var animations = new Animation[3];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = Child(starRow, "Star" + (i + 1), false);
            animations[i] = stars[i].AddComponent<Animation>();
            Add<StarReaction>(stars[i], "effectObject", Child(stars[i], "Effect", false));
        }
        Add<GameOverView>(panel, "objWin", win, "objLose", Child(panel, "Lose", false),
            "btnNext", Ui<Button>(win, "Next"), "btnRestart", Ui<Button>(win, "Retry"), "btnMenu", Ui<Button>(win, "Menu"),
            "btnQuit", Ui<Button>(panel, "Quit"), "btnPlayAgain", Ui<Button>(panel, "PlayAgain"),
            "txtCoin", Ui<Text>(win, "Coin"), "txtExp", Ui<Text>(win, "Exp"), "txtGem", Ui<Text>(win, "Gem"),
            "elementReward", rewardPrefab.GetComponent<RewardItemElement>(), "transElementParent", Child(win, "Rewards").transform,
            "starListObject", stars, "listAnimationStar", animations, "listString", new[] { "star", "star", "star" },
            "skeletonGraphicWin", Ui<Spine.Unity.SkeletonGraphic>(panel, "WinSkeleton"), "skeletonGraphicLose", Ui<Spine.Unity.SkeletonGraphic>(panel, "LoseSkeleton"),
            "startWinTrans", Child(panel, "WinStart").transform, "endAnim", Child(panel, "WinEnd").transform,
            "canvasGroupInformation", win.AddComponent<CanvasGroup>(),
            "winBoomEffect", Child(win, "WinBoom", false), "loseBoomEffect", Child(panel, "LoseBoom", false));
        // GameOverController is added with no fields set, after GameOverView.
        panel.AddComponent<GameOverController>();
    }

    static T Activate<T>(GameObject go, Func<GameObject, T> build)
    {
        // New GameObjects start active, so this keeps the components added by build from waking
        // before the function returns.
        go.SetActive(false);
        T result = build(go);
        go.SetActive(true);
        return result;
    }

    /// <summary>A UI object under parent (a root when parent is null).</summary>
    public static GameObject Child(GameObject parent, string name, bool active = true)
    {
        // Passing RectTransform makes the transform a RectTransform from the start.
        var go = new GameObject(name, typeof(RectTransform));
        // worldPositionStays false keeps the child's local values relative to the new parent.
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        // A child made inactive here stays inactive when its parent is activated.
        go.SetActive(active);
        return go;
    }

    public static T Ui<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>Adds the component and sets its serialized fields, given as name, value pairs.</summary>
    public static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        // The loop steps by two, so fields[i] is a name and fields[i + 1] its value; for example,
        // ("time", 1f) sets time to 1.
        for (int i = 0; i < fields.Length; i += 2)
            Host.Set(component, (string)fields[i], fields[i + 1]);
        return component;
    }
}

using System;
using System.Collections.Generic;
using ObmeLin;
using ObmeLin.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Reassigned by every Battle call, so tests edit the profile of the battle built last.
    /// </summary>
    static ProfileUserController profile;

    static GameObject Battle(int level)
    {
        // These statics are set ahead of LoadScene; test 3 later reads currentLevelCampaignId back
        // after Next.
        GameMannager.currentLevelCampaignId = level;
        GameMannager.levelDifficult = LevelDifficult.NORMAL;
        profile = TestKit.Profile();
        Scenes.BuildAudio();
        Scenes.Install(false);
        SceneManager.LoadScene(Scenes.Battle);
        Host.Step();
        // The tests pass this root around. After a reload it is a new object, and the stub's ==
        // reports the old one as null.
        return EventGamePlayManager.instance.gameObject;
    }

    static GameOverView Win(GameObject root, int cards, bool allow)
    {
        ShopDataController data = DataController.Instance.shopdataController;
        var reward = new RewardCampaign { quantityCoin = 120, quantityExp = 6, quantityDiamond = 5 };
        // Takes the first cards entries as cards and the first cards / 2 as items: 2 gives 2 cards
        // and 1 item, 1 gives 1 card and 0 items, and 0 gives none.
        reward.listCards.AddRange(data.listDataCards.GetRange(0, cards));
        reward.listItems.AddRange(data.listDataItems.GetRange(0, cards / 2));
        var flags = new List<bool> { true, false };
        GameOverView view = TestKit.Find<GameOverView>(root);
        // The first test expects that the 2 passed here leaves the first two of the three stars
        // active.
        view.GetComponent<GameOverController>().OpenWinPanel(2, reward, flags, flags, allow, allow);
        // 2.6 seconds of host time pass before the caller's asserts.
        Host.Run(2.6f);
        return view;
    }

    [Fact]
    public void Win_panel_shows_reward_stars_ad_and_lose_board()
    {
        GameOverView view = Win(Battle(0), 2, false);
        Assert.Equal("+ 120", TestKit.Field<Text>(view, "txtCoin").text);
        Assert.Equal("+ 6", TestKit.Field<Text>(view, "txtExp").text);
        // The gem line stays hidden even though quantityDiamond is 5.
        Assert.False(TestKit.Field<Text>(view, "txtGem").gameObject.activeSelf);
        Transform rewards = TestKit.Field<Transform>(view, "transElementParent");
        Func<int, string, Sprite> icon = (i, image) => TestKit.Field<Image>(rewards.GetChild(i).GetComponent<RewardItemElement>(), image).sprite;
        DataResource art = DataController.Instance.dataResource;
        // Row 0 must show the first hero avatar with the card border, and row 1 the first item
        // avatar with the item border.
        Assert.Equal(new[] { art.listAvatarHeroes[0], art.boarderCard, art.listAvatarItems[0], art.boarderItem }, new[] { icon(0, "imgAvatar"), icon(0, "imgBounder"), icon(1, "imgAvatar"), icon(1, "imgBounder") });
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(TestKit.Field<GameObject[]>(view, "starListObject"), s => s.activeSelf));
        // With allow false, Next is not interactable, neither Next nor Restart is shown, and an
        // interstitial is logged.
        Assert.False(TestKit.Field<Button>(view, "btnNext").interactable);
        Assert.False(TestKit.Field<Button>(view, "btnNext").gameObject.activeSelf || TestKit.Field<Button>(view, "btnRestart").gameObject.activeSelf);
        Assert.Contains("[AdmobAds] ShowInterstitial", Host.Log);

        // Opening the lose panel afterwards turns objLose on and objWin off.
        view.GetComponent<GameOverController>().OpenLosePanel();
        Assert.True(TestKit.Field<GameObject>(view, "objLose").activeSelf);
        Assert.False(TestKit.Field<GameObject>(view, "objWin").activeSelf);
    }

    [Fact]
    public void Off_tutorial_buttons_show_and_ad_needs_scene_and_profile()
    {
        // sceneAllows sets both isAllowShow and the quantity of item 15, giving the cases (false,
        // 0) and (true, 1). With allow true, neither case may log an interstitial, both buttons
        // show, and the tutorial is hidden on level 1.
        foreach (bool sceneAllows in new[] { false, true })
        {
            GameObject root = Battle(1);
            Host.Set(TestKit.Find<SceneCampaignController>(root), "isAllowShow", sceneAllows);
            profile.SetQuantityItem(15, sceneAllows ? 1 : 0);
            GameOverView view = Win(root, 0, true);
            Assert.DoesNotContain("[AdmobAds] ShowInterstitial", Host.Log);
            Assert.True(TestKit.Field<Button>(view, "btnNext").gameObject.activeSelf && TestKit.Field<Button>(view, "btnRestart").gameObject.activeSelf);
            Assert.False(TestKit.Find<UITutorialLevel0>(root).gameObject.activeSelf);
        }
    }

    [Fact]
    public void Next_and_retry_charge_stamina_and_reload_menu_leaves()
    {
        GameObject root = Battle(1);
        // Six stamina is too little: Next opens the exchange popup, leaves stamina at 6 and keeps
        // the same root.
        profile.SetQuantityItem(2, 6);
        // Looks the view up from the current hub on each call, because each reload replaces the
        // root.
        Func<string, Button> button = name => TestKit.Field<Button>(TestKit.Find<GameOverView>(EventGamePlayManager.instance.gameObject), name);
        Func<bool> asked = () => TestKit.Field<GameObject>(PopUpManager.instance, "objExchangeStamina").activeSelf;

        button("btnNext").onClick.Invoke();
        Assert.True(asked());
        Assert.Equal(6, profile.stamina);
        Assert.Same(root, EventGamePlayManager.instance.gameObject);

        // From 10, Next takes 7 and leaves 3, moves to level 2 with a reward of 7 exp, and
        // destroys the old root.
        profile.SetQuantityItem(2, 10);
        button("btnNext").onClick.Invoke();
        Assert.Equal(3, profile.stamina);
        Assert.Equal(2, GameMannager.currentLevelCampaignId);
        Assert.Equal(7, GameMannager.currentLevelReward.quantityExp);
        Assert.True(root == null);
        root = EventGamePlayManager.instance.gameObject;

        // Restart with 3 stamina asks again and leaves 3. With 7 it charges down to 0 and reloads,
        // so both buttons cost the same 7.
        button("btnRestart").onClick.Invoke();
        Assert.True(asked());
        Assert.Equal(3, profile.stamina);
        profile.SetQuantityItem(2, 7);
        button("btnRestart").onClick.Invoke();
        Assert.Equal(0, profile.stamina);
        Assert.True(root == null);

        button("btnMenu").onClick.Invoke();
        Assert.Equal(Scenes.First, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Mana_bar_follows_regen_and_upgrades_to_max()
    {
        GameObject root = Battle(1);
        ManaController mana = TestKit.Find<ManaController>(root);
        PlayerController player = TestKit.Find<PlayerController>(root);
        // After 4 seconds the first upgrade raises max mana to 10. Two more seconds give 6.0 of
        // 10, so the fill is 6 / 10 = 0.6, compared to two decimal places.
        Host.Run(4f);
        mana.btUpManaMax.onClick.Invoke();
        Assert.Equal(10, player.currentMaxMana);
        Host.Run(2f);
        Assert.Equal("6.0 /10", mana.txtCurrentManaShow.text);
        Assert.Equal(0.6f, mana.imgFill.fillAmount, 2);
        Assert.True(mana.objNoteUpgrade.activeSelf);

        mana.btUpManaMax.onClick.Invoke();
        Assert.Equal("Max: 15", mana.txtMaxCurrent.text);
        Assert.Equal("LV.2", mana.txtLevel.text);

        // After 10 more seconds the third upgrade reaches 20 and leaves about 1 mana, checked to
        // one decimal place. The level then reads Max and the upgrade hint is hidden.
        Host.Run(10f);
        mana.btUpManaMax.onClick.Invoke();
        Assert.Equal(20, player.currentMaxMana);
        Assert.Equal(1f, player.currentMana, 1);
        Assert.Equal("Max", mana.txtLevel.text);
        Assert.False(mana.objNoteUpgrade.activeSelf);
    }

    [Fact]
    public void End_game_hides_the_upgrade_hint_for_good()
    {
        ManaController mana = TestKit.Find<ManaController>(Battle(1));
        EventGamePlayManager.instance.SendRequestEndGame();
        Host.Run(6f);
        Assert.False(mana.objNoteUpgrade.activeSelf);
    }

    [Fact]
    public void Pause_stops_time_and_sliders_keep_volumes()
    {
        GameObject root = Battle(1);
        PauseManager pause = TestKit.Find<PauseManager>(root);
        // Pause sets timeScale to 0 and Resume brings it back to 1; Escape while paused, read on
        // the next Host.Step, resumes as well.
        pause.OpenPause();
        Assert.Equal(0f, Time.timeScale);
        TestKit.Field<Button>(pause, "btnResume").onClick.Invoke();
        Assert.Equal(1f, Time.timeScale);

        pause.OpenPause();
        Host.KeysDown.Add(KeyCode.Escape);
        Host.Step();
        Assert.Equal(1f, Time.timeScale);

        // Each new slider value raises onValueChanged; in the stub, a value equal to the current
        // one would raise nothing.
        TestKit.Field<Slider>(pause, "sldSFX").value = 0.3f;
        TestKit.Field<Slider>(pause, "sldSound").value = 0.4f;
        // The sound slider's 0.4 must outlive the AudioAssistant: a rebuilt one reads it back as
        // musicVolume.
        UnityEngine.Object.Destroy(AudioAssistant.instance.gameObject);
        Scenes.BuildAudio();
        Assert.Equal(0.4f, AudioAssistant.instance.musicVolume);

        pause.OpenPause();
        // Retry restores timeScale 1, plays the button sound at the SFX value 0.3 and destroys the
        // old root. Quit then loads the lobby scene named in DataConfig.
        TestKit.Field<Button>(pause, "btnRetry").onClick.Invoke();
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("[Audio] button 0.3", Host.Log);
        Assert.True(root == null);

        pause = TestKit.Find<PauseManager>(EventGamePlayManager.instance.gameObject);
        pause.OpenPause();
        TestKit.Field<Button>(pause, "btnQuit").onClick.Invoke();
        Assert.Equal(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE], SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Damage_numbers_show_rounded_in_colour_then_hide_and_reuse()
    {
        UIShowTakeHpController numbers = TestKit.Find<UIShowTakeHpController>(Battle(1));
        var shown = TestKit.Field<List<ElementShowTakeHP>>(numbers, "listElementShowHP");
        var hub = EventGamePlayManager.instance;
        var at = new Vector3(3, 4, 0);
        // The magnitude is shown rounded (-12.6 becomes 13), in colour 1 of listColorTakeDamage,
        // at the given position.
        hub.sendShowTakeDamage(-12.6f, (TypeTakeDamgeColor)1, at);
        Assert.Equal("13", shown[0].txtHp.text);
        Assert.Equal(numbers.listColorTakeDamage[1], shown[0].txtHp.color);
        Assert.Equal(at, shown[0].transform.position);

        hub.sendShowTakeDamage(5f, (TypeTakeDamgeColor)2, at);
        Assert.Equal(2, shown.Count);

        // After 1.1 seconds both numbers are hidden, and the next number reuses one of them, so
        // the list stays at 2.
        Host.Run(1.1f);
        Assert.False(shown[0].gameObject.activeSelf || shown[1].gameObject.activeSelf);
        hub.sendShowTakeDamage(1f, (TypeTakeDamgeColor)0, at);
        Assert.Equal(2, shown.Count);
        Assert.Contains(shown, e => e.gameObject.activeSelf);
    }

    [Fact]
    public void Tutorial_overlay_calls_and_button_closes_it()
    {
        // Level 0 shows the tutorial, and its canvas camera is Camera.main.
        UITutorialLevel0 tut = TestKit.Find<UITutorialLevel0>(Battle(0));
        Assert.True(tut.gameObject.activeSelf);
        Assert.Same(Camera.main, tut.canvasUI.worldCamera);

        tut.SetActiveMaskALL(false);
        tut.SetActiveNPC(false);
        tut.SetActiveHand(false);
        Assert.False(tut.objMaskDark.activeSelf || tut.objMaskWhite.activeSelf || tut.objNPC.activeSelf || tut.objHand.activeSelf);

        tut.btTutorial.onClick.Invoke();
        Assert.False(tut.gameObject.activeSelf);
    }

    [Fact]
    public void Star_sound_by_sibling_and_reward_element_sorting_canvas()
    {
        GameObject root = Battle(1);
        GameObject[] stars = TestKit.Field<GameObject[]>(TestKit.Find<GameOverView>(root), "starListObject");
        // Star 3 then star 1 must log star_ping_3 and star_ping_1 in that order, each at volume 1,
        // and no other audio line.
        stars[2].GetComponent<StarReaction>().DoSoundStar();
        stars[0].GetComponent<StarReaction>().DoSoundStar();
        Assert.Equal(new[] { "[Audio] star_ping_3 1", "[Audio] star_ping_1 1" }, Host.Log.FindAll(l => l.StartsWith("[Audio]")));

        // The first reward row sorts on its own Canvas: override on, layer UI, order 5.
        Canvas canvas = TestKit.Field<Transform>(Win(root, 1, true), "transElementParent").GetChild(0).GetComponent<Canvas>();
        Assert.True(canvas.overrideSorting);
        Assert.Equal("UI", canvas.sortingLayerName);
        Assert.Equal(5, canvas.sortingOrder);
    }

    [Fact]
    public void DestroyAfter_recycles_time_seconds_after_each_enable()
    {
        GameObject effect = TestKit.Find<DestroyAfter>(Battle(1)).gameObject;
        // Each pass enables the effect and expects it still active at 0.9 seconds and hidden by
        // 1.1, so the countdown restarts on every enable.
        for (int i = 0; i < 2; i++)
        {
            effect.SetActive(true);
            Host.Run(0.9f);
            Assert.True(effect.activeSelf);
            Host.Run(0.2f);
            Assert.False(effect.activeSelf);
        }
    }
}

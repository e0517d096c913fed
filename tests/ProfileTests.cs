using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void Currencies_keys_and_notifications_persist()
    {
        // Profile built by TestKit; each Restart below reloads it from what was saved, so every
        // later assertion checks persistence and not just memory.
        ProfileUserController p = TestKit.Profile();
        var ids = new List<int>();
        // Records the id each change reports, in order, so the test pins which calls notify and
        // with which id.
        ProfileUserController.UpdateData = id => ids.Add(id);
        try
        {
            // A fresh profile allows ads; somewhere in the calls below this turns false, and the
            // later checks show it stays false across a restart.
            Assert.True(p.IsAllowShowAds());
            p.AddCoin(100);
            p.AddGem(50);
            p.AddStamina(20);
            p.AddCommonKey(2);
            p.AddMysteryKey(1);
            p.AddExp(7);
            p.AddVipLvl(1);
            p.AddLevelUser(3);
            // A failed check (101 of 100 coins) reports nothing, while a passing one spends: coin
            // ends at 100 - 30 = 70 and gem at 50 - 50 = 0, and each spend reports 0 or 1 again.
            Assert.False(p.IsEnoughCoin(101));
            Assert.True(p.IsEnoughCoin(30));
            Assert.False(p.IsEnoughGem(51));
            Assert.True(p.IsEnoughGem(50));
            // Id 2 sets stamina outright (20 becomes 25), and id 2003 ends equal to the user
            // level, 3.
            p.SetQuantityItem(2, 25);
            p.SetQuantityItem(15, 1);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 11, 9, 8, 2003, 0, 1, 2, 15 }, ids);
        }
        finally
        {
            // Cleared in finally so a failed assertion cannot leave the static callback set for
            // other tests.
            ProfileUserController.UpdateData = null;
        }
        Assert.False(p.IsAllowShowAds());

        p = TestKit.Restart();

        Assert.Equal(new[] { 70, 0, 25, 2, 1, 7, 1, 3, 3 }, new[] { p.coin, p.gem, p.stamina, p.commonKey, p.mysteryKey, p.userExp, p.VipLevel, p.LevelUser, p.GetQuantityItem(2003) });
        Assert.False(p.IsAllowShowAds());
    }

    [Fact]
    public void Heroes_unlock_star_skill_power_evolve_equip_persist()
    {
        ProfileUserController p = TestKit.Profile();
        // A new hero raises the flag, except while the build-up scene is loaded.
        GameMannager.IsHasNewHero = false;
        p.AddNewHero(new HeroesInventory(1, (int)Rarity.RARE));
        Assert.True(GameMannager.IsHasNewHero);
        SceneManager.LoadScene(SceneName.BUILD_UP_SCENE.ToString());
        GameMannager.IsHasNewHero = false;
        p.AddNewHero(new HeroesInventory(0, (int)Rarity.COMMON));
        Assert.False(GameMannager.IsHasNewHero);

        p.AddNewTroopRarity(Rarity.RARE);
        p.AddQuantityItem(101, 10);
        p.AddQuantityItem(200, 1);
        p.AddCoin(50);
        for (int i = 0; i < 5; i++)
            p.AddStar(1);
        // Across these upgrades coin goes from 50 to 20, item 101 from 10 to 6, equipping uses up
        // the single item 200, and rarity rises from RARE to EPIC.
        p.UpgradeSkillLevelHero(1, 2);
        p.PowerUpCharacter(1, 5, 30);
        p.EvolveCharacter(1, 4);
        p.EquipItem(1, new Int2(4, 3), 200);
        Assert.True(p.GetHeroCurrentCombo(1).itemsState[3]);

        p = TestKit.Restart();

        HeroesInventory hero = p.GetHeroInventory(1);
        Assert.Equal(2, p.listHeroes.Count);
        Assert.Equal(new[] { 4, 2, 5, (int)Rarity.EPIC }, new[] { hero.star, hero.levelSkill[2], hero.level, hero.levelRarity });
        Assert.True(p.GetHeroCurrentCombo(1).itemsState[3]);
        Assert.False(p.GetHeroCurrentCombo(1).itemsState[2]);
        Assert.Equal(new[] { 2, 0, 1, 6, 0, 20 }, new[] { p.GetQuantityItem(2002), p.GetQuantityItem(2007), p.GetQuantityItem(2008), p.GetQuantityItem(101), p.GetQuantityItem(200), p.coin });
    }

    [Fact]
    public void Current_crew_follows_group_and_saved_crews_persist()
    {
        ProfileUserController p = TestKit.Profile();
        p.CurrentGroup = 1;
        HeroCrew deck = p.GetCurrentHeroDeck();
        // The current deck is the same object as the group's entry, so editing it in place and
        // then saving persists it.
        Assert.Same(p.groupHeroCrew[1], deck);
        deck.crew[5] = (IDHeroes)2;
        p.SaveDataGroupCard();

        p = TestKit.Restart();

        Assert.Equal((IDHeroes)2, p.GetCurrentHeroDeck().crew[5]);
        // Group 0 was never touched and stays unavailable.
        Assert.False(p.groupHeroCrew[0].IsCrewAvaiable());
    }

    [Fact]
    public void Tower_upgrades_level_up_only_when_owned()
    {
        ProfileUserController p = TestKit.Profile();
        // Levelling an unowned tower does nothing; its level still reads as 1.
        p.LevelUpTowerPower(5);
        Assert.Null(p.GetTowerUpgradeInven(5));
        Assert.Equal(1, p.GetLevelTowerUpgrade(5));

        p.listTowerUpgrader.Add(new TowerUpgradeInventory(5, 1));
        p.LevelUpTowerPower(5);
        p.LevelUpTowerPower(5);
        Assert.Equal(3, p.GetLevelTowerUpgrade(5));

        p = TestKit.Restart();

        Assert.Equal(3, p.GetTowerUpgradeInven(5).level);
    }

    [Fact]
    public void Campaign_stars_persist()
    {
        ProfileUserController p = TestKit.Profile();
        Assert.Equal(0, p.GetStarLevel("0"));
        p.SetStarLevel("0", 3);
        // A lower star count overwrites a higher one; unset levels read 0.
        p.SetStarLevel("0", 2);
        p.SetStarLevel("1", 1);
        Assert.Equal(2, p.GetStarLevel("0"));

        p = TestKit.Restart();

        Assert.Equal(new[] { 2, 1, 0 }, new[] { p.GetStarLevel("0"), p.GetStarLevel("1"), p.GetStarLevel("2") });
    }

    static void RegenFrom(ProfileUserController p, int stamina)
    {
        // Sets the stamina regen timestamp ten minutes in the past, stored as invariant-culture
        // ticks.
        PlayerPrefs.SetString("StaminaRegenKey", DateTime.UtcNow.AddMinutes(-10).Ticks.ToString(CultureInfo.InvariantCulture));
        p.SetQuantityItem(2, stamina);
        Host.Step();
    }

    [Fact]
    public void Stamina_regenerates_by_elapsed_spans_up_to_cap()
    {
        ProfileUserController p = TestKit.Profile();
        // Item 6 is the stamina cap.
        p.SetQuantityItem(6, 30);
        RegenFrom(p, 25);
        // Ten elapsed minutes gave 25 + 3 = 28, and the second step adds nothing, so the elapsed
        // time is consumed.
        Assert.Equal(28, p.stamina);
        Host.Step();
        Assert.Equal(28, p.stamina);
        RegenFrom(p, 29);
        // Regen stops at the cap, 29 + 3 giving 30, but a value already above it, 35, is left as
        // is.
        Assert.Equal(30, p.stamina);
        RegenFrom(p, 35);
        Assert.Equal(35, p.stamina);
    }

    [Fact]
    public void Old_keys_migrate_once()
    {
        string[] keys = { "COIN_EXCHANGE_TIME", "MAX_STAMINA", "STAMINA_EXCHANGE_TIME", "LEVEL", "VIP_LEVEL", "PURCHASE_GEM", "PLAYER_EXP", "CURRENT_GROUP_DECK" };
        Host.Reset();
        // Legacy keys map in order to items 5 to 12, for example LEVEL to item 8 with value 23.
        for (int i = 0; i < keys.Length; i++)
            PlayerPrefs.SetInt("USER_DATA_" + keys[i], 20 + i);
        ProfileUserController p = Scenes.BuildProfile();
        Host.Step();

        for (int i = 0; i < keys.Length; i++)
            Assert.Equal(20 + i, p.GetQuantityItem(5 + i));
        Assert.Equal(15, PlayerPrefs.GetInt(StringHelper.VERSION_CHECK));

        // Once the version check is 15, changed legacy keys are ignored on the next start.
        PlayerPrefs.SetInt("USER_DATA_LEVEL", 99);
        p = TestKit.Restart();

        Assert.Equal(23, p.LevelUser);
    }

    [Fact]
    public void Chest_keys_add_and_chest_gives_one_only_when_none()
    {
        ProfileUserController p = TestKit.Profile();
        // A chest gives one key only when none is held: two mystery chests leave 1, and a common
        // chest with 2 keys leaves 2.
        p.AddKeyFromChest(typeOfChest.MYSTERY_CHEST);
        p.AddKeyFromChest(typeOfChest.MYSTERY_CHEST);
        p.AddKey(typeOfChest.COMMON_CHEST, 2);
        p.AddKeyFromChest(typeOfChest.COMMON_CHEST);
        Assert.Equal(1, p.GetKey(typeOfChest.MYSTERY_CHEST));
        Assert.Equal(2, p.GetKey(typeOfChest.COMMON_CHEST));

        p.AddKey(typeOfChest.COMMON_CHEST, -2);
        p.AddKeyFromChest(typeOfChest.COMMON_CHEST);

        Assert.Equal(1, p.GetKey(typeOfChest.COMMON_CHEST));
        Assert.Equal(1, p.mysteryKey);
    }
}

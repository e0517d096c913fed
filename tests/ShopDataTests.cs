using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopDataTests
{
    static LevelElementData Drop(int chapter, int level, LevelDifficult difficulty)
    {
        return new LevelElementData { indexLevel = new Int2(chapter, level), levelDiff = difficulty };
    }

    [Fact]
    public void Shop_data_finds_item_drops_chapters_and_levels()
    {
        TestKit.Profile();
        ShopDataController shop = DataController.Instance.shopdataController;

        List<LevelElementData> drops = shop.GetListLevelStore(200);

        // Drops for item 200 come ordered by chapter and then level, with ELITE before NORMAL at
        // the same level.
        Assert.Equal(new[] { Drop(0, 1, LevelDifficult.ELITE), Drop(0, 1, LevelDifficult.NORMAL), Drop(0, 3, LevelDifficult.ELITE) }, drops);
        ChapterCampaign chapter = shop.listChapterCampaign[0];
        // Level ids resolve to the shared chapter and list objects; unknown ids give null.
        Assert.Same(chapter, shop.GetChapterByIdLvl(3));
        Assert.Same(chapter.listLevelsCampaign[3], shop.GetLvlCampaignByIdLvl(3));
        Assert.Equal(3, shop.GetLvlCampaignByIdLvl(3).idLevel);
        Assert.Null(shop.GetChapterByIdLvl(99));
        Assert.Null(shop.GetLvlCampaignByIdLvl(99));
    }

    [Fact]
    public void IndexApply_is_first_complete_combo_from_star()
    {
        Host.Reset();
        var hero = new HeroesInventory(0, (int)Rarity.COMMON);
        // With nothing equipped, no combo applies.
        Assert.Equal(-1, hero.IndexApply());

        // Combos 2 and 4 get every slot; combo 1 misses slot 0 and so stays incomplete.
        for (int slot = 0; slot < ComboSkillState.NUMBER_ITEMS_COMBO; slot++)
        {
            hero.EquipItem(new Int2(2, slot));
            hero.EquipItem(new Int2(4, slot));
            if (slot > 0)
                hero.EquipItem(new Int2(1, slot));
        }

        Assert.False(hero.listComboSkillState[1].isComboDone());
        // The result depends on star: the default and 2 give combo 2, 3 gives combo 4, and 4 gives
        // none.
        Assert.Equal(2, hero.IndexApply());
        hero.star = 2;
        Assert.Equal(2, hero.IndexApply());
        hero.star = 3;
        Assert.Equal(4, hero.IndexApply());
        hero.star = 4;
        Assert.Equal(-1, hero.IndexApply());
    }

    [Fact]
    public void HeroCrew_availability_and_membership()
    {
        Host.Reset();
        var crew = new HeroCrew();
        Assert.False(crew.IsCrewAvaiable());
        // An empty crew does not count as holding hero 0.
        Assert.False(crew.IsCrewContainThis((IDHeroes)0));

        crew.crew[5] = (IDHeroes)0;

        Assert.True(crew.IsCrewAvaiable());
        Assert.True(crew.IsCrewContainThis((IDHeroes)0));
        Assert.False(crew.IsCrewContainThis((IDHeroes)1));
    }
}

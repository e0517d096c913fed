/// <summary>
/// Kind of an item id, found by the shop list that holds it; NONE for ids of no known type.
/// </summary>
public enum DataItemType
{
    NONE,
    BASE_USER_DATA,
    CARD_PIECE,
    EQUIPMENT,
    DAILY_QUEST,
    PROCESS_QUEST
}

/// <summary>
/// Evolving a hero adds 1, so the order matters.
/// </summary>
public enum Rarity
{
    COMMON,
    NORMAL,
    RARE,
    EPIC,
    LEGENDARY
}

public enum typeOfChest
{
    COMMON_CHEST,
    MYSTERY_CHEST
}

/// <summary>
/// Hero ids are the hero assets' ids, from 0; NONE marks an empty crew slot.
/// </summary>
public enum IDHeroes
{
    NONE = -1
}

public enum LevelDifficult
{
    NORMAL,
    ELITE
}

public enum SceneName
{
    LOBBY_SCENE,
    BUILD_UP_SCENE
}

public enum AppInstallSate
{
    Normal,
    Removed
}

public enum AttackRangeType
{
    MEELE
}

public enum TypeMoveCharacter
{
    GROUND
}

public enum CanAttackTypeCharacter
{
    GROUND
}

public enum GemIndex
{
}

public enum TypeTakeDamgeColor
{
}

public enum DailyQuestTypeId
{
}

public enum RaceHero
{
}

public enum RoleCharacter
{
}

public enum AttackDamageType
{
}

public enum IndexParameterComboItem
{
}

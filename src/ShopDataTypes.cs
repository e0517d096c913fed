// Shop data types named only as field types of ShopDataController and ShopDataCharacter.

public class ShopTowerUpgrade
{
}

public class ChestData
{
}

public class DailyDataElement
{
}

public class ShopDataTower
{
}

public class EvolutionBoard
{
}

public class LevelUpRewardData
{
}

public class StarterPackData
{
}

public class DailyQuestData
{
}

public class SpecialOfferData
{
}

public class ProcessQuestDataManager
{
}

public class ShopdataComboItem
{
}

/// <summary>
/// Enumerations used across the client for prize kinds, equipment slots, card quality tiers, rune
/// materials and wash modes. Each member gets its default value counting up from 0, so reordering
/// members changes the ints they cast to.
/// </summary>
public enum PrizeType
{
    Item,
    Card,
    Equip,
    Cardchip,
    Equipchip,
    Rune,
    Gem,
    Gold,
    Crystal,
    Friendship,
    Activity,
    GuildDonate,
    FlameGold,
    TeamExp,
    ExpDust,
    DreamCoin,
    SoulStone,
    GuardianChip,
    GuardianMat,
    Platinum,
}

public enum EquipType
{
    /// <summary>
    /// None is 0, so Weapon through Special run from 1 to 5.
    /// </summary>
    None,
    Weapon,
    Armor,
    Helmet,
    Trousers,
    Special,
}

public enum CardQuality_Type
{
    Quality_White,
    Quality_Green,
    Quality_Blue,
    Quality_Purple,
    Quality_Orange,
    Quality_Red,
}

public enum RuneMaterialType
{
    Rune,
    RuneChip,
}

public enum EquipWashType
{
    Normal,
    Advanced,
}

public class GeneralDefine : PluginSingleton<GeneralDefine>
{
    /// <summary>
    /// Currencies are kept on the player rather than as owned things.
    /// </summary>
    public bool IsCurrency(PrizeType _type)
    {
        switch (_type)
        {
        case PrizeType.Gold:
        case PrizeType.Friendship:
        case PrizeType.Crystal:
        case PrizeType.Activity:
        case PrizeType.GuildDonate:
        case PrizeType.FlameGold:
        case PrizeType.ExpDust:
        case PrizeType.DreamCoin:
        case PrizeType.SoulStone:
        case PrizeType.GuardianMat:
        case PrizeType.Platinum:
            return true;
        }
        return false;
    }
}

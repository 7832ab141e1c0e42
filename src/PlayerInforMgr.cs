/// <summary>
/// Shared manager that owns the player record. CheckCurrency passes when ItemMgr reports at least
/// the required count for a prize type; otherwise it can post a not-enough popup.
/// </summary>
public class PlayerInfo
{
    public long id;
    public long initCardSid;
    public int money;
    public int friendPoint;
    public int crystal;
    public int activity;
    public int flameGold;
    public int exp;
    public int expDust;
    public int dreamCoins;
    public int soulStone;
    public int guardian;
    public int platinum;
}

public class PlayerInforMgr : PluginSingleton<PlayerInforMgr>
{
    public PlayerInfo playerInfo = new PlayerInfo();
    public int selectServer;

    public bool CheckCurrency(PrizeType _type, int _count, bool _pop)
    {
        // The test is at least, so needing 100 with exactly 100 passes.
        if (ItemMgr.GetItemCount(_type, 0) >= _count)
            return true;
        // With _pop false, a shortage fails without any popup.
        if (_pop)
            WinMsg.SendMsg(WinMsgType.PopupItemNotEnough, new object[] { _type, 0 });
        return false;
    }
}

/// <summary>
/// Fills opponent fields from a ladder player record, taking ranking from legendRank. It sets
/// isSelf when cid equals the player's id and serverId is either 0 or the selected server. Sort
/// orders by ranking in ascending order, so rank 3 comes before rank 7.
/// </summary>
public class LadderArenaInfo : ArenaOpponentInfo
{
    public int gradeProgress;
    public int totalWin;
    public int winRate;
    public int seasonWin;

    public void SetData(core.LadderArenaInfo.playerInfo _data)
    {
        serverId = _data.serverid;
        cid = _data.cid;
        name = _data.name;
        teamLevel = _data.teamLevel;
        guildName = _data.guildName;
        gradeProgress = _data.gradeProgress;
        score = _data.score;
        seasonWin = _data.seasonWin;
        ranking = _data.legendRank;
        totalWin = _data.totalWin;
        borderId = _data.borderId;
        vipLevel = _data.vipLv;
        icon = _data.icon;
        winRate = _data.winRate;
        isSelf = (serverId == 0 || serverId == PlayerInforMgr.Instance.selectServer)
            && cid == PlayerInforMgr.Instance.playerInfo.id;
    }

    public static int Sort(LadderArenaInfo x, LadderArenaInfo y)
    {
        return x.ranking.CompareTo(y.ranking);
    }
}

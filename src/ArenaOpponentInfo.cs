/// <summary>
/// Plain record of an arena opponent's server, identity, rank and display fields, with no logic of
/// its own.
/// </summary>
public class ArenaOpponentInfo
{
    public int serverId;
    public long cid;
    public string name;
    public int teamLevel;
    public string guildName;
    public int score;
    public int ranking;
    public int borderId;
    public int vipLevel;
    public int icon;
    public bool isSelf;
}

/*
 * Keeps the normal team's battle and reserve card lists in one shared manager and sends the
 * get-team request, passing the team type cast to int.
 */
using System.Collections.Generic;
using CrystalNetClient;
using c2g;

public enum TeamType
{
    Normal,
}

public class CardTeam
{
    public List<CardInfo> recordBattle = new List<CardInfo>();
    public List<CardInfo> recordReserve = new List<CardInfo>();
}

public class CardTeamMgr : PluginSingleton<CardTeamMgr>
{
    public CardTeam normalTeam = new CardTeam();

    public void Send_GetCardTeam(TeamType _type)
    {
        Session.session.Send(make_C0401_GetCardTeam.Make((int)_type));
    }
}

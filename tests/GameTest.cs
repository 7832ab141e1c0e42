/*
 * Base class for the game tests. A static constructor subscribes one listener per WinMsgType into
 * a shared log. Each instance constructor empties the card, item, player and team managers, adds
 * GameMain to a new GameObject, clears the sent packets and the log, and redirects Console. Tests
 * drive the game through Reply, which hands a NetworkPacket to Session.session.Receive, and read
 * results from Session.session.sent, Messages and the console writer. Because the log, session and
 * managers are static, the assembly attribute keeps tests from running in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CrystalNetClient;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as Unity would for each test, with the managers emptied, and destroys it after.
/// Hands replies in through the session stand-in and records window messages and console output.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Holds every window message since the last test constructor cleared it, as its type paired
    /// with its parameters.
    /// </summary>
    static List<KeyValuePair<WinMsgType, object[]>> messages = new List<KeyValuePair<WinMsgType, object[]>>();

    static GameTest()
    {
        foreach (WinMsgType type in Enum.GetValues(typeof(WinMsgType)))
        {
            // Copied per iteration so each lambda logs its own type rather than a shared loop
            // variable.
            WinMsgType t = type;
            WinMsg.AddListener(t, p => messages.Add(new KeyValuePair<WinMsgType, object[]>(t, p)));
        }
    }

    protected GameObject game = new GameObject();
    protected StringWriter console = new StringWriter();
    TextWriter oldConsole = Console.Out;

    protected GameTest()
    {
        CardListMgr.Instance.cardList.Clear();
        ItemMgr items = ItemMgr.Instance;
        items.itemList.Clear();
        items.equipList.Clear();
        items.runeList.Clear();
        items.gemInfoList.Clear();
        items.newItemList.Clear();
        PlayerInforMgr.Instance.playerInfo = new PlayerInfo();
        CardTeamMgr.Instance.normalTeam = new CardTeam();
        game.AddComponent<GameMain>();
        // Cleared after GameMain is added, so requests sent while it starts are not seen by the
        // test.
        Session.session.sent.Clear();
        messages.Clear();
        Console.SetOut(console);
    }

    public void Dispose()
    {
        Console.SetOut(oldConsole);
        UnityEngine.Object.Destroy(game);
    }

    protected static void Reply(int _group, int _id, object _data)
    {
        Session.session.Receive(new NetworkPacket(_group, _id, _data));
    }

    /// <summary>
    /// Returns the parameter arrays of one message type in arrival order.
    /// </summary>
    protected static List<object[]> Messages(WinMsgType _type)
    {
        return messages.FindAll(m => m.Key == _type).ConvertAll(m => m.Value);
    }

    /// <summary>
    /// Runs one send and checks that exactly that request reached the server stand-in.
    /// </summary>
    protected static void Sends(Action _send, int _group, int _id, params object[] _values)
    {
        // Clearing first means Assert.Single fails if _send sends no packet or more than one.
        Session.session.sent.Clear();
        _send();
        NetworkPacket sent = Assert.Single(Session.session.sent);
        // Values are compared element by element with their boxed types, so for example an
        // expected 7L does not match a sent int 7.
        Assert.Equal(new object[] { _group, _id, _values }, new object[] { sent.group, sent.id, sent.values });
    }

    protected static NetworkPacket LastSent()
    {
        // Throws if nothing has been sent.
        return Session.session.sent[Session.session.sent.Count - 1];
    }

    protected static core.CardInfo.data Card(long _sId, int _refId)
    {
        core.CardInfo.data card = new core.CardInfo.data();
        card.sId = _sId;
        card.refId = _refId;
        return card;
    }

    protected static CardInfo AddCard(long _sId, int _refId)
    {
        c2g.S_AddCard.data reply = new c2g.S_AddCard.data();
        reply.card = Card(_sId, _refId);
        Reply(3, 4, reply);
        return CardListMgr.Instance.GetPlayerCardInfo(_sId);
    }

    /// <summary>
    /// Wraps one equip in an add-equip reply and returns the manager's lookup of that sId.
    /// </summary>
    protected static EquipInfo Equip(long _sId, int _refId, long _cardSid, int _cell)
    {
        core.EquipInfo.data equip = new core.EquipInfo.data();
        equip.sId = _sId;
        equip.refId = _refId;
        equip.equipCardId = _cardSid;
        equip.cellIndex = _cell;
        c2g.S_AddEquip.data reply = new c2g.S_AddEquip.data();
        reply.newEquip = equip;
        Reply(8, 74, reply);
        return ItemMgr.Instance.GetEquipInfo(_sId);
    }
}

/*
 * Tests for the ladder arena data types, built directly rather than through replies. They cover
 * LadderArenaInfo's self check and rank sort, LadderFightRecord's copy of a review and its
 * newest-first sort, and LadderSeason's conversion of second counts to times. Player builds the
 * protocol player record, and Info wraps it through SetData.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class LadderTests : GameTest
{
    static core.LadderArenaInfo.playerInfo Player(int _serverId, long _cid, int _rank)
    {
        core.LadderArenaInfo.playerInfo player = new core.LadderArenaInfo.playerInfo();
        player.serverid = _serverId;
        player.cid = _cid;
        player.legendRank = _rank;
        return player;
    }

    static LadderArenaInfo Info(int _serverId, long _cid, int _rank)
    {
        LadderArenaInfo info = new LadderArenaInfo();
        info.SetData(Player(_serverId, _cid, _rank));
        return info;
    }

    [Fact]
    public void ArenaInfoRecognisesSelfOnThisServerAndSortsByRank()
    {
        PlayerInforMgr.Instance.playerInfo.id = 77;
        PlayerInforMgr.Instance.selectServer = 5;
        // For id 77, server 0 and the selected server 5 both count as self. Server 6, or a
        // different id, does not.
        LadderArenaInfo home = Info(0, 77, 3);
        LadderArenaInfo selected = Info(5, 77, 1);
        LadderArenaInfo other = Info(6, 77, 2);
        Assert.True(home.isSelf);
        Assert.True(selected.isSelf);
        Assert.False(other.isSelf);
        Assert.False(Info(5, 78, 4).isSelf);

        List<LadderArenaInfo> list = new List<LadderArenaInfo> { home, other, selected };
        // Sorts by ascending rank: 1, 2, 3.
        list.Sort(LadderArenaInfo.Sort);
        Assert.Equal(new[] { selected, other, home }, list);
    }

    [Fact]
    public void FightRecordsFillBothSidesAndSortNewestFirst()
    {
        core.LadderArenaReview.data review = new core.LadderArenaReview.data();
        review.fightID = 9;
        review.atkPlayerInfo = Player(1, 10, 4);
        review.defPlayerInfo = Player(1, 20, 8);
        review.result = new List<int> { 1, 0, 1 };
        review.time = 200;
        LadderFightRecord newer = new LadderFightRecord();
        newer.SetData(review);
        Assert.Equal(10, newer.attacker.cid);
        // The defender's ranking comes from the record's legendRank of 8.
        Assert.Equal(8, newer.defender.ranking);
        Assert.Equal(review.result, newer.roundResult);

        LadderFightRecord older = new LadderFightRecord();
        older.saveTime = 100;
        List<LadderFightRecord> records = new List<LadderFightRecord> { older, newer };
        // Newer, with review time 200, sorts ahead of older's saveTime of 100.
        records.Sort(LadderFightRecord.Sort);
        Assert.Same(newer, records[0]);
    }

    [Fact]
    public void SeasonTimesComeFromSeconds()
    {
        core.LadderArenaInfo.data data = new core.LadderArenaInfo.data();
        data.season = 3;
        data.beginTime = 2000000000;
        data.endTime = 2000086400;
        LadderSeason season = new LadderSeason();
        season.SetData(data);
        // The expected UTC value is the Unix epoch plus 2000000000 seconds. ToUniversalTime lets
        // the check hold whether the stored time is local or UTC, and the 86400-second gap is one
        // day.
        Assert.Equal(new DateTime(2033, 5, 18, 3, 33, 20, DateTimeKind.Utc), season.beginTime.ToUniversalTime());
        Assert.Equal(TimeSpan.FromDays(1), season.endTime - season.beginTime);
    }
}

/*
 * Holds one ladder fight review. SetData copies the id, round data and save time, and fills both
 * attacker and defender through LadderArenaInfo.SetData. Sort compares y to x, so records with a
 * larger saveTime come first.
 */
using System.Collections.Generic;

public class LadderFightRecord
{
    public long fightId;
    public LadderArenaInfo attacker = new LadderArenaInfo();
    public LadderArenaInfo defender = new LadderArenaInfo();
    public int roundAmount;
    public List<int> roundResult = new List<int>();
    public int saveTime;

    public void SetData(core.LadderArenaReview.data _data)
    {
        fightId = _data.fightID;
        roundAmount = _data.roundAmount;
        attacker.SetData(_data.atkPlayerInfo);
        defender.SetData(_data.defPlayerInfo);
        roundResult = _data.result;
        saveTime = _data.time;
    }

    public static int Sort(LadderFightRecord x, LadderFightRecord y)
    {
        return y.saveTime.CompareTo(x.saveTime);
    }
}

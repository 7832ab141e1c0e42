/*
 * Stores a ladder season's state, number and time span. SetData multiplies the server times by
 * 1000L, so the product is computed as a long, before converting them with TimeUtil.
 */
using System;

public class LadderSeason
{
    public int state;
    public int season;
    public DateTime beginTime = DateTime.Now;
    public DateTime endTime = DateTime.Now;

    public void SetData(core.LadderArenaInfo.data _data)
    {
        state = _data.state;
        season = _data.season;
        beginTime = TimeUtil.FromUTCByTimeZone(_data.beginTime * 1000L);
        endTime = TimeUtil.FromUTCByTimeZone(_data.endTime * 1000L);
    }
}

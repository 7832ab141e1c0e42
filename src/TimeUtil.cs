/*
 * Converts milliseconds since the Unix epoch, read as UTC, into the machine's local time.
 */
using System;

public static class TimeUtil
{
    static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static DateTime FromUTCByTimeZone(long _ms)
    {
        return epoch.AddMilliseconds(_ms).ToLocalTime();
    }
}

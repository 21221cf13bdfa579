/*
 * Tests the Times helpers against the real clock and the Storage preferences. The first test sets
 * TZ to a zone 330 minutes east of UTC. Time left to a unix timestamp still splits as 1 h 2 min 5
 * s, so the local offset does not enter the split. The second test saves a moment to the prefs
 * file, points TELRETOR_PREFS at a copy of it and reads elapsed times from there.
 */
using System;
using System.IO;
using Telretor;
using Xunit;

public class TimesTests
{
    // A unix timestamp 3725 s ahead, on a device east of UTC (the process reads its zone from TZ).
    [Fact]
    public void TimeLeftSplitsIntoHoursMinutesAndSeconds()
    {
        string zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
        // TimeZoneInfo caches the local zone, so the cache is cleared for the new TZ to take
        // effect.
        TimeZoneInfo.ClearCachedData();
        try
        {
            Assert.Equal(TimeSpan.FromMinutes(330), TimeZoneInfo.Local.BaseUtcOffset);
            long now;
            int hours, minutes, seconds;
            // The loop repeats if the clock's second changed during the three calls. 3725 s is 1
            // h, 2 min and 5 s.
            do
            {
                now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                int end = (int)now + 3725;
                hours = Times.HoursLeft(end);
                minutes = Times.MinutesLeft(end);
                seconds = Times.SecondsLeft(end);
            } while (DateTimeOffset.UtcNow.ToUnixTimeSeconds() != now);
            Assert.Equal((1, 2, 5), (hours, minutes, seconds));
            Assert.Equal("05", Times.Decorate(seconds));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void ElapsedSinceReadsTheMomentSavedInThePrefsFile()
    {
        string prefs = Environment.GetEnvironmentVariable("TELRETOR_PREFS");
        // This creates an empty file, so the copy below must overwrite it.
        string copy = Path.GetTempFileName();
        try
        {
            // Two hours ago means 1 hour has elapsed, 3 hours have not, and 119 minutes have.
            Storage.SetInt("wheel.time", Times.Now() - Times.Hours(2));
            Storage.SetBool("tutorial", true);
            Storage.Save();
            // A new run reads the saved file.
            File.Copy(prefs, copy, true);
            Environment.SetEnvironmentVariable("TELRETOR_PREFS", copy);
            Assert.True(Times.HoursElapsedSince("wheel.time", 1));
            Assert.False(Times.HoursElapsedSince("wheel.time", 3));
            Assert.True(Times.MinutesElapsedSince("wheel.time", 119));
            Assert.True(Storage.GetBool("tutorial"));
            // A moment never saved counts as long ago.
            Assert.True(Times.DaysElapsedSince("never.saved", 365));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TELRETOR_PREFS", prefs);
            File.Delete(copy);
        }
    }
}

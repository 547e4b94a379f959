/*
 * Exercises the timing wrappers: a stopwatch is checked against a real sleep, and the system-time
 * calls are checked to read back what was set across zone offsets, without the machine's own clock
 * moving.
 */
using System;
using System.Threading;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    /// <summary>
    /// StopWatchManager and SystemTimeManager through the kernel32 stand-in (libkernel32.so).
    /// </summary>
    public class Kernel32Tests
    {
        [Fact]
        public void StopWatchManager_MeasuresElapsedSeconds()
        {
            StopWatchManager pStopWatch = new StopWatchManager();
            // Before any Start, the elapsed value is exactly zero.
            Assert.Equal(0.0, pStopWatch.ElapsedSeconds);

            pStopWatch.Start();
            Thread.Sleep(120);
            pStopWatch.Stop();

            Assert.True(pStopWatch.Frequency > 0);
            // A 120 ms sleep must land between 0.1 and 2.0 s, leaving slack below for timer
            // resolution and above for a slow scheduler.
            Assert.InRange(pStopWatch.ElapsedSeconds, 0.1, 2.0);
        }

        [Fact]
        public void SystemTimeManager_GetReturnsWhatSetSetInTheSameTimeZone()
        {
            DateTime dteMachine = DateTime.UtcNow;

            // The one-argument overloads work nine hours ahead of UTC: 18:30 set this way reads
            // back as 09:30 at offset 0. The 0–5 s window absorbs the clock moving between set and
            // get.
            SystemTimeManager.SetSystemTime(new DateTime(2030, 5, 6, 18, 30, 0));
            DateTime dteKorea = SystemTimeManager.GetSystemTime();
            DateTime dteUtc = SystemTimeManager.GetSystemTime(0);

            Assert.InRange((dteKorea - new DateTime(2030, 5, 6, 18, 30, 0)).TotalSeconds, 0, 5);
            Assert.InRange((dteUtc - new DateTime(2030, 5, 6, 9, 30, 0)).TotalSeconds, 0, 5);

            // West of Greenwich local time is behind UTC: 04:30 in zone -5 is 09:30 UTC.
            SystemTimeManager.SetSystemTime(-5, new DateTime(2030, 5, 6, 4, 30, 0));
            Assert.InRange((SystemTimeManager.GetSystemTime(0) - new DateTime(2030, 5, 6, 9, 30, 0)).TotalSeconds, 0, 5);
            Assert.InRange((SystemTimeManager.GetSystemTime(-5) - new DateTime(2030, 5, 6, 4, 30, 0)).TotalSeconds, 0, 5);
            // The machine's own clock is left alone.
            Assert.InRange((DateTime.UtcNow - dteMachine).TotalSeconds, 0, 60);
        }
    }
}

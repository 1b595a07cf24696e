/*
 * Checks TimeIsInRange with a daytime window from 8:15 to 17:45, whose ends count and the minutes
 * beyond them do not, and with a window from 22:00 to 6:00.
 */
using WinMob;
using Xunit;

namespace AutoSyncBT.Tests
{
    public class TimeRangeTests
    {
        [Fact]
        public void TimeIsInRange_IncludesBothEnds_AndRunsPastMidnight()
        {
            Assert.True(Funktionen.TimeIsInRange(8, 15, 17, 45, 12, 0));
            Assert.True(Funktionen.TimeIsInRange(8, 15, 17, 45, 8, 15));
            Assert.True(Funktionen.TimeIsInRange(8, 15, 17, 45, 17, 45));
            Assert.False(Funktionen.TimeIsInRange(8, 15, 17, 45, 8, 14));
            Assert.False(Funktionen.TimeIsInRange(8, 15, 17, 45, 17, 46));
            // Start 1320 exceeds end 360, so either bound suffices: 23:30 is 1410, at or past
            // 1320.
            Assert.True(Funktionen.TimeIsInRange(22, 0, 6, 0, 23, 30));
            Assert.True(Funktionen.TimeIsInRange(22, 0, 6, 0, 5, 0));
            Assert.False(Funktionen.TimeIsInRange(22, 0, 6, 0, 12, 0));
        }
    }
}

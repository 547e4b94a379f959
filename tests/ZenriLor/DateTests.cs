/*
 * Checks date helpers: extension methods on DateTime, int and string, month day counts, spans
 * between two dates, week numbers within a year or a month, and solar–lunar conversion. Most cases
 * sit on edges: leap days, century years, weeks that straddle a year or month end, and a lunar
 * leap month. The YS week extensions start weeks on Monday, while WeekNumberManager and
 * WeekNumberMonthManager start them on Sunday.
 */
using System;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    public class DateTests
    {
        [Fact]
        public void DateTimeExtension_WeeksQuartersAndMonths()
        {
            // 2011-06-02 is a Thursday, so its Monday-to-Sunday week runs from 5-30 to 6-5.
            DateTime dteThursday = new DateTime(2011, 6, 2, 14, 30, 0);

            Assert.Equal(new DateTime(2011, 5, 30), dteThursday.YSGetFirstDateOfWeek());
            Assert.Equal(new DateTime(2011, 6, 5), dteThursday.YSGetLastDateOfWeek());
            // June falls in the second quarter, which spans April 1 to June 30.
            Assert.Equal(new DateTime(2011, 4, 1), dteThursday.YSGetFirstDateOfQuarter());
            Assert.Equal(new DateTime(2011, 6, 30), dteThursday.YSGetLastDateOfQuarter());
            Assert.Equal(new DateTime(2012, 2, 29), new DateTime(2012, 2, 10).YSGetLastDateOfMonth());
            // The date is kept and the time set to the last millisecond of the day.
            Assert.Equal(new DateTime(2011, 6, 2, 23, 59, 59, 999), dteThursday.YSGetEndDateTime());
            Assert.True(new DateTime(2012, 2, 29).YSIsLastDay());
            // 1900 divides by 100 but not by 400, so it is not a leap year. 2000 divides by 400,
            // so it is.
            Assert.False(1900.YSIsLeapYear());
            Assert.True(2000.YSIsLeapYear());
            // 3725 seconds is 1 hour, 2 minutes and 5 seconds.
            Assert.Equal("01:02:05", 3725.YSGetTimeString());
        }

        [Fact]
        public void DateTimeExtension_ValidatesAndAddsDateStrings()
        {
            Assert.True("20120229".YSIsValidYYYYMMDD());
            Assert.False("20110229".YSIsValidYYYYMMDD());
            Assert.False("201113".YSIsValidYYYYMM());
            Assert.True("20110321120000".YSIsValidYYYYMMDDHHMMSS());
            // Hour 24 is rejected, so valid hours run from 00 to 23.
            Assert.False("20110321240000".YSIsValidYYYYMMDDHHMMSS());

            // January 31 plus one month is clamped to February 29 in leap 2012. With true the
            // result has dashes, and with false it keeps the input's compact form and precision.
            Assert.Equal("2012-02-29", "20120131".YSAddDate(0, 1, 0, true));
            Assert.Equal("201203", "201201".YSAddDate(0, 2, 0, false));
            // A four-digit input carries only a year, so only years are added.
            Assert.Equal("2013", "2011".YSAddDate(2, 0, 0, true));
        }

        [Fact]
        public void DateTimeManager_DayCountsAndValidity()
        {
            Assert.Equal(29, DateTimeManager.GetDayCount(1996, 2));
            Assert.Equal(28, DateTimeManager.GetDayCount(1900, 2));
            Assert.False(DateTimeManager.IsValidDateFormat(2011, 2, 29));
            // Sunday maps to 1, one more than DayOfWeek.Sunday.
            Assert.Equal(1, DateTimeManager.GetWeekDayValue(DayOfWeek.Sunday));
            Assert.Equal("Sunday", DateTimeManager.GetGlobalDayNames()[0]);
            // MinValue is 1900-01-01, not DateTime.MinValue.
            Assert.Equal(new DateTime(1900, 1, 1), DateTimeManager.MinValue());
        }

        [Fact]
        public void PeriodAndDuration_CountYearsMonthsDays()
        {
            PeriodManager pPeriod = new PeriodManager(new DateTime(2010, 6, 20), new DateTime(2011, 3, 10));
            // From 2010-06-20, eight months reach 2011-02-20. February 2011 has 28 days, so 8 more
            // days reach 2-28 and 10 more reach 3-10, 18 in all.
            Assert.Equal("0년, 8월, 18일", pPeriod.ToString());

            // The dates are swapped into order.
            DurationManager pDuration = new DurationManager(new DateTime(2012, 2, 10), new DateTime(2011, 11, 20));
            Assert.Equal(0, pDuration.YearCount);
            Assert.Equal(2, pDuration.MonthCount);
            Assert.Equal(20, pDuration.DayCount);
            // DurationManager's ToString puts spaces around its numbers, unlike PeriodManager's.
            Assert.Equal("0 년 2 월 20 일", pDuration.ToString());
        }

        [Fact]
        public void WeekNumbers_StartOnSunday()
        {
            // 2011-01-01 is a Saturday and forms week 1 on its own, so Sunday 1-2 opens week 2.
            Assert.Equal(2, new WeekNumberManager(new DateTime(2011, 1, 2)).WeekNumber);
            WeekNumberManager pFirstWeek = new WeekNumberManager(new DateTime(2011, 1, 1));
            Assert.Equal(1, pFirstWeek.WeekNumber);
            Assert.Equal(new DateTime(2011, 1, 1), pFirstWeek.WeekStartDate);

            WeekNumberManager pThirdWeek = new WeekNumberManager(2011, 3);
            // Week 2 starts on Sunday 1-2, so week 3 runs from Sunday 1-9 to Saturday 1-15.
            Assert.Equal(new DateTime(2011, 1, 9), pThirdWeek.WeekStartDate);
            Assert.Equal(new DateTime(2011, 1, 15), pThirdWeek.WeekEndDate);
            // 2012 ends on a Monday: its last week stays in 2012.
            WeekNumberManager pLastWeek = new WeekNumberManager(2012, 53);
            Assert.Equal(53, pLastWeek.WeekNumber);
            // Sunday 12-30 opens week 53, which is not moved into the next year.
            Assert.Equal(new DateTime(2012, 12, 30), pLastWeek.WeekStartDate);

            // June 2011 starts on a Wednesday, so week 1 is 6-1 to 6-4 and Sunday 6-5 opens week
            // 2.
            Assert.Equal(2, new WeekNumberMonthManager(new DateTime(2011, 6, 5)).WeekNumber);
            WeekNumberMonthManager pMonthFirst = new WeekNumberMonthManager(new DateTime(2011, 6, 2));
            Assert.Equal(1, pMonthFirst.WeekNumber);
            // Week 1's start is clipped to the first of the month instead of the Sunday before it.
            Assert.Equal(new DateTime(2011, 6, 1), pMonthFirst.WeekStartDate);
            Assert.Equal(new DateTime(2011, 6, 12), new WeekNumberMonthManager(2011, 6, 3).WeekStartDate);
            // June 2011 ends on a Thursday: its last week stays in June.
            WeekNumberMonthManager pMonthLast = new WeekNumberMonthManager(2011, 6, 5);
            Assert.Equal(new[] { 6, 5 }, new[] { pMonthLast.MonthNumber, pMonthLast.WeekNumber });
            Assert.Equal(new DateTime(2011, 6, 26), pMonthLast.WeekStartDate);
            // The last week ends at the month's last day, Thursday 6-30, not on the following
            // Saturday.
            Assert.Equal(new DateTime(2011, 6, 30), new WeekNumberMonthManager(new DateTime(2011, 6, 30)).WeekEndDate);
        }

        [Fact]
        public void LunarCalendar_ConvertsBothWaysAroundALeapMonth()
        {
            // Seollal 2012 (임진년, 용띠).
            LunarCalendarManager pSeollal = new LunarCalendarManager(new DateTime(2012, 1, 23));
            // The lunar date is held in a DateTime, with lunar month and day in its month and day
            // fields.
            Assert.Equal(new DateTime(2012, 1, 1), pSeollal.LunarDateTime);
            Assert.Equal("임진", pSeollal.SexagenaryCycle);
            Assert.Equal("용", pSeollal.Zodiac);

            // 2012 has a leap third month: the ordinary third month comes before it, the fourth after it.
            LunarCalendarManager pManager = new LunarCalendarManager();
            pManager.LunarDateTime = new DateTime(2012, 3, 11);
            // Lunar 3-11 is in the ordinary third month. Lunar 4-12 comes after the leap month,
            // which is why the solar dates lie two months apart.
            Assert.Equal(new DateTime(2012, 4, 1), pManager.SolarDateTime);
            pManager.LunarDateTime = new DateTime(2012, 4, 12);
            Assert.Equal(new DateTime(2012, 6, 1), pManager.SolarDateTime);
            pManager.SolarDateTime = new DateTime(2012, 6, 1);
            // Setting the solar date recomputes the lunar one, so the conversion works in both
            // directions.
            Assert.Equal(new DateTime(2012, 4, 12), pManager.LunarDateTime);

            // 2020 has a leap fourth month, from solar 2020-05-23; the ordinary fifth month follows it.
            Assert.True(new LunarCalendarManager(new DateTime(2020, 5, 23)).IsLeapMonth);
            Assert.False(new LunarCalendarManager(new DateTime(2020, 6, 21)).IsLeapMonth);
        }

        [Fact]
        public void ErrorPaths_InvalidDates()
        {
            // Month 13 is expected to raise IndexOutOfRangeException, not an argument exception.
            Assert.Throws<IndexOutOfRangeException>(() => DateTimeManager.GetDayCount(2011, 13));
            Assert.Throws<ArgumentException>(() => "2011-1".YSAddDate(0, 1, 0, true));
            // Year 2100 lies outside the range the lunar conversion accepts.
            Assert.Throws<ArgumentOutOfRangeException>(() => new LunarCalendarManager(new DateTime(2100, 1, 1)));
        }
    }
}

using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZenriLor
{
    /// <summary>
    /// Helpers for Gregorian dates. Weeks run Monday to Sunday here, while WeekNumberManager and
    /// WeekNumberMonthManager start weeks on Sunday.
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// Days per month in a common year, with index 0 for January. Leap-year February is handled
        /// by the callers.
        /// </summary>
        static int[] _nDayCountOfMonths = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        static Hashtable _htDayOfWeek;

        /// <summary>
        /// Keys are the DayOfWeek enum names, which Enum.ToString gives in English whatever the
        /// culture. Values count days since Monday, so Monday starts the week.
        /// </summary>
        static DateTimeExtension()
        {
            _htDayOfWeek = new Hashtable();
            _htDayOfWeek["Monday"] = 0;
            _htDayOfWeek["Tuesday"] = 1;
            _htDayOfWeek["Wednesday"] = 2;
            _htDayOfWeek["Thursday"] = 3;
            _htDayOfWeek["Friday"] = 4;
            _htDayOfWeek["Saturday"] = 5;
            _htDayOfWeek["Sunday"] = 6;
        }

        /// <summary>
        /// 해당 년도가 윤년인지 여부를 반환하는 메소드
        /// </summary>
        /// <param name="nYear">검사할 년도</param>
        /// <returns>윤년 여부</returns>
        public static bool YSIsLeapYear(this int nYear)
        {
            // Gregorian rule: divisible by 4 but not by 100, or divisible by 400. 1900 -> false,
            // 2000 -> true, 2012 -> true.
            return (((nYear % 4) == 0) && ((nYear % 100) != 0) || ((nYear % 400) == 0));
        }

        /// <summary>
        /// 해당 날짜가 윤달의 마지막 일인지 여부를 반환하는 메소드
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>윤달의 마지막 일 여부</returns>
        public static bool YSIsLastDay(this DateTime dteSource)
        {
            // True when the day is the last day of its month, for any month. In a leap year
            // February ends on the 29th.
            if (dteSource.Year.YSIsLeapYear())
            {
                if (2 == dteSource.Month)
                {
                    return 29 == dteSource.Day;
                }
                else
                {
                    return _nDayCountOfMonths[dteSource.Month - 1] == dteSource.Day;
                }
            }
            else
            {
                return _nDayCountOfMonths[dteSource.Month - 1] == dteSource.Day;
            }
        }

        /// <summary>
        /// 시, 분, 초를 제외한 해당 일자만을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>시, 분, 초를 제외한 해당 날짜</returns>
        public static DateTime YSGetDate(this DateTime dteSource)
        {
            // Drops the time of day. The result's Kind is always Unspecified, whatever the
            // source's Kind was.
            return new DateTime(dteSource.Year, dteSource.Month, dteSource.Day);
        }

        /// <summary>
        /// 해당 날짜의 시작 시간을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 날짜의 시작 시간</returns>
        public static DateTime YSGetStartDateTime(this DateTime dteSource)
        {
            return new DateTime(dteSource.Year, dteSource.Month, dteSource.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// 해당 날짜의 마지막 시간을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 날짜의 끝 시간</returns>
        public static DateTime YSGetEndDateTime(this DateTime dteSource)
        {
            // Inclusive end of the day at millisecond precision, 23:59:59.999.
            return new DateTime(dteSource.Year, dteSource.Month, dteSource.Day, 23, 59, 59, 999);
        }

        /// <summary>
        /// 초단위의 시간을 시:분:초의 형태로 반환한다.
        /// </summary>
        /// <param name="nSecondCount">초 단위 시간</param>
        /// <returns>시:분:초</returns>
        public static string YSGetTimeString(this int nSecondCount)
        {
            // Hours are not wrapped at 24: 3725 -> "01:02:05", 90000 -> "25:00:00". Above 99 hours
            // the hour part has three digits.
            string strTime = ((nSecondCount / 3600).ToString("00")) + ":";

            nSecondCount = nSecondCount % 3600;
            strTime += ((nSecondCount / 60).ToString("00")) + ":";

            nSecondCount = nSecondCount % 60;
            strTime += nSecondCount.ToString("00");

            return strTime;
        }

        /// <summary>
        /// 해당 년도의 첫 날 (예, 1월 1일)을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 년도의 첫 날</returns>
        public static DateTime YSGetFirstDateOfYear(this DateTime dteSource)
        {
            return new DateTime(dteSource.Year, 1, 1);
        }

        /// <summary>
        /// 해당 년도의 마지막 날 (예, 12월 31일)을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 년도의 마지막 날</returns>
        public static DateTime YSGetLastDateOfYear(this DateTime dteSource)
        {
            return new DateTime(dteSource.Year, 12, 31);
        }

        /// <summary>
        /// 해당 분기의 첫 날 (예, 09월 21일 -> 7월 1일)을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 분기의 첫 날</returns>
        public static DateTime YSGetFirstDateOfQuarter(this DateTime dteSource)
        {
            int nBasis = dteSource.Month;
            if (nBasis != 0)
            {
                // Months back to the quarter start: September (9) -> (9 - 1) % 3 = 2, so July 1.
                // AddMonths keeps the year right.
                int nDiff = (nBasis - 1) % 3;
                DateTime dteTemp = dteSource.AddMonths(-nDiff);

                return new DateTime(dteTemp.Year, dteTemp.Month, 1);
            }
            else
            {
                DateTime dteTemp = dteSource.AddMonths(-2);

                return new DateTime(dteTemp.Year, dteTemp.Month, 1);
            }
        }

        /// <summary>
        /// 해당 분기의 마지막 날 (예, 09월 21일 -> 9월 30일)을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 분기의 마지막 날</returns>
        public static DateTime YSGetLastDateOfQuarter(this DateTime dteSource)
        {
            int nBasis = dteSource.Month;

            if (nBasis != 0)
            {
                // Last month of the quarter: 8 -> 8 + (2 - 7 % 3) = 9. The 1st of the next month
                // minus one day then gives September 30.
                int nTemp = nBasis + (2 - (nBasis - 1) % 3);
                DateTime dteTemp = new DateTime(dteSource.Year, nTemp, 1);

                return dteTemp.AddMonths(1).AddDays(-1);
            }
            else
            {
                DateTime dteTemp = new DateTime(dteSource.Year, dteSource.Month, 1);

                return dteTemp.AddMonths(1).AddDays(-1);
            }
        }

        /// <summary>
        /// 해당 월의 첫 날 (예, 09월 21일 -> 9월 1일)을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 월의 첫 날</returns>
        public static DateTime YSGetFirstDateOfMonth(this DateTime dteSource)
        {
            return new DateTime(dteSource.Year, dteSource.Month, 1);
        }

        /// <summary>
        /// 해당 월의 마지막 날 (예, 09월 21일 -> 09월 30일)을 반환한다.
        /// </summary>
        /// <param name="dteSource">날짜</param>
        /// <returns>해당 월의 마지막 날</returns>
        public static DateTime YSGetLastDateOfMonth(this DateTime dteSource)
        {
            // The day count comes from DateTimeManager.GetDayCount, which gives February 29 in
            // leap years.
            return new DateTime(dteSource.Year, dteSource.Month, DateTimeManager.GetDayCount(dteSource.Year, dteSource.Month));
        }
        #region //메서드: YSGetFirstDateOfWeek(this DateTime dteSource)

        /// <summary>
        /// 해당 주의 첫째날(월)을 반환한다. (해당 날짜의 주가 시작하는 월의 첫째날은 표시되지 않을 수 있다.)
        /// <remarks>설명: 예) 2011년 06월 02일(목) 입력시 2011년 05월 30일(월)을 반환</remarks>
        /// </summary>
        /// <param name="dteSource">해당 일자</param>
        /// <returns>해당 일자의 첫주(월) 일자</returns>
        public static DateTime YSGetFirstDateOfWeek(this DateTime dteSource)
        {
            DateTime dteResult = dteSource.YSGetDate();
            // Offset from Monday: Thursday 2011-06-02 -> 3, so Monday 2011-05-30. Sunday maps to
            // 6, so a Sunday belongs to the week that began six days earlier.
            int nDayOfWeek = (int)_htDayOfWeek[dteSource.DayOfWeek.ToString()];

            return dteResult.AddDays(-nDayOfWeek);
        }

        #endregion

        #region //메서드: YSGetLastDateOfWeek()

        /// <summary>
        /// 해당 주의 마지막날(일)을 구한다. (해당 날짜의 주가 시작하는 월의 마지막날은 표시되지 않을 수 있다.)
        /// <remarks>설명: 예) 2011년 06월 02일(목) 입력시 2011년 06월 05(일)을 반환</remarks>
        /// </summary>
        /// <param name="dteSource">해당 일자</param>
        /// <returns>해당 일자의 마지막 일자</returns>
        public static DateTime YSGetLastDateOfWeek(this DateTime dteSource)
        {
            DateTime dteResult = new DateTime(dteSource.Year, dteSource.Month, dteSource.Day);
            // Offset plus one, then forward to Sunday: Thursday -> 4, and -4 + 7 = +3 gives
            // 2011-06-02 -> 2011-06-05. A Sunday returns itself.
            int nDayOfWeek = (int)_htDayOfWeek[dteSource.DayOfWeek.ToString()] + 1;

            return dteResult.AddDays(-nDayOfWeek + 7);
        }
        #endregion

        /// <summary>
        /// YYYY 포맷의 년월일인지 확인합니다. (예, 2011)
        /// </summary>
        /// <param name="strSource">문자열</param>
        /// <returns>YYYY 포맷의 년월일인지 여부</returns>
        public static bool YSIsValidYYYY(this string strSource)
        {
            if (string.IsNullOrEmpty(strSource))
            {
                return false;
            }

            // This length check must stay ahead of the regex. The pattern is unanchored, and only
            // the exact length makes a four-digit match cover the whole string.
            if (strSource.Length != 4)
            {
                return false;
            }

            // [0-9] admits only ASCII digits, unlike \d, which also accepts other Unicode digits.
            Regex pRegex = new Regex("[0-9][0-9][0-9][0-9]");

            if (pRegex.Match(strSource).Success)
            {
                int nYear = strSource.YSToInt32();

                try
                {
                    // The DateTime constructor is the range check. Year 0000 throws and is
                    // reported as false.
                    DateTime dteDateTime = new DateTime(nYear, 1, 1);

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// YYYYMM 포맷의 년월인지 확인합니다. (예, 201103)
        /// </summary>
        /// <param name="strSource">문자열</param>
        /// <returns>YYYYMM 포맷의 년월일인지 여부</returns>
        public static bool YSIsValidYYYYMM(this string strSource)
        {
            if (string.IsNullOrEmpty(strSource))
            {
                return false;
            }

            if (strSource.Length != 6)
            {
                return false;
            }

            Regex pRegex = new Regex("[0-9][0-9][0-9][0-9][0-9][0-9]");

            if (pRegex.Match(strSource).Success)
            {
                int nYear = strSource.YSGetLeftString(4).YSToInt32();
                int nMonth = strSource.YSGetRightString(2).YSToInt32();

                try
                {
                    // Month 00 or 13 makes the constructor throw, which is reported as false.
                    DateTime dteDateTime = new DateTime(nYear, nMonth, 1);

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// YYYYMMDD 포맷의 년월일인지 확인합니다.
        /// </summary>
        /// <param name="strSource">문자열</param>
        /// <returns>YYYYMMDD 포맷의 년월일인지 여부</returns>
        public static bool YSIsValidYYYYMMDD(this string strSource)
        {
            if (string.IsNullOrEmpty(strSource))
            {
                return false;
            }

            if (strSource.Length != 8)
            {
                return false;
            }

            Regex pRegex = new Regex("[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]");

            if (pRegex.Match(strSource).Success)
            {
                int nYear = strSource.YSGetLeftString(4).YSToInt32();
                int nMonth = strSource.YSGetMiddleString(4, 2).YSToInt32();
                int nDay = strSource.YSGetRightString(2).YSToInt32();

                try
                {
                    // The calendar check is left to DateTime: 20110229 throws because 2011 is not
                    // a leap year.
                    DateTime dteDateTime = new DateTime(nYear, nMonth, nDay);

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// YYYYMMDDHHMMSS 포맷의 년월일시분초인지 확인합니다. (예, 20110321120000)
        /// </summary>
        /// <param name="strSource">문자열</param>
        /// <returns>YYYYMMDDHHMMSS 포맷의 년월일시분초인지 여부</returns>
        public static bool YSIsValidYYYYMMDDHHMMSS(this string strSource)
        {
            if (string.IsNullOrEmpty(strSource))
            {
                return false;
            }

            if (strSource.Length != 14)
            {
                return false;
            }

            Regex pRegex = new Regex("[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]");

            if (pRegex.Match(strSource).Success)
            {
                int nYear = strSource.YSGetLeftString(4).YSToInt32();
                int nMonth = strSource.YSGetMiddleString(4, 2).YSToInt32();
                int nDay = strSource.YSGetMiddleString(6, 2).YSToInt32();
                int nHour = strSource.YSGetMiddleString(8, 2).YSToInt32();
                int nMinute = strSource.YSGetMiddleString(10, 2).YSToInt32();
                int nSecond = strSource.YSGetRightString(2).YSToInt32();

                try
                {
                    // Hour 24, minute 60 or second 60 each throw here and give false.
                    DateTime dteDateTime = new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSecond);

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 해당 날짜에 지정한 시간을 더한다.
        /// </summary>
        /// <param name="strSource">날짜 문자열</param>
        public static string YSAddDate(this string strSource, int nYear, int nMonth, int nDay, bool bAddHyphen)
        {
            // The format is chosen by exact length, so at most one branch can match.
            if (strSource.YSIsValidYYYY())
            {
                DateTime dteTempDate = strSource.YSYYYYToDateTime();
                dteTempDate = dteTempDate.AddYears(nYear);
                dteTempDate = dteTempDate.AddMonths(nMonth);
                // Years, then months, then days are added. AddMonths clamps to the end of the
                // month, so 20120131 plus one month gives 20120229 before the days are added.
                DateTime dteResultDate = dteTempDate.AddDays(nDay);

                // The four-digit form ignores bAddHyphen.
                return dteResultDate.ToString("yyyy");
            }
            else if (strSource.YSIsValidYYYYMM())
            {
                DateTime dteTempDate = strSource.YSYYYYMMToDateTime();
                dteTempDate = dteTempDate.AddYears(nYear);
                dteTempDate = dteTempDate.AddMonths(nMonth);
                DateTime dteResultDate = dteTempDate.AddDays(nDay);

                if (bAddHyphen == true)
                {
                    return dteResultDate.ToString("yyyy-MM");
                }
                else
                {
                    return dteResultDate.ToString("yyyyMM");
                }
            }
            else if (strSource.YSIsValidYYYYMMDD())
            {
                DateTime dteTempDate = strSource.YSYYYYMMDDToDateTime();
                dteTempDate = dteTempDate.AddYears(nYear);
                dteTempDate = dteTempDate.AddMonths(nMonth);
                DateTime dteResultDate = dteTempDate.AddDays(nDay);

                if (bAddHyphen == true)
                {
                    return dteResultDate.ToString("yyyy-MM-dd");
                }
                else
                {
                    return dteResultDate.ToString("yyyyMMdd");
                }
            }
            else
            {
                // Null, empty and any other length end here as an ArgumentException.
                throw new ArgumentException("strSource");
            }
        }
    }
}

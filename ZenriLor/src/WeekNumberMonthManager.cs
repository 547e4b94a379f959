/*
 * Works out which Sunday-to-Saturday week of its month a date falls in, along with that week's
 * first and last days kept inside the month. Each constructor sets _dteCurrent and then calls
 * Initialize, which derives every output field from that one date. The year-month-week constructor
 * runs Initialize twice: first on the 1st to find week 1's Saturday, then on the Sunday of the
 * requested week. Week 1 is whatever part of a week contains the 1st, so in June 2011, June 1 to 4
 * is week 1.
 */
using System;

namespace ZenriLor
{
    public class WeekNumberMonthManager
    {
        #region 인스턴스 멤버 필드, 상수, 프로퍼티 및 변수

        #region 생성인자 변수

        /// <summary>
        /// The date whose week is computed. Initialize reads only this field, so it must be set
        /// before each call.
        /// </summary>
        private DateTime _dteCurrent;
        #endregion

        #region 출력 변수

        private int _nMonthNumber;
        private int _nWeekNumber;
        /// <summary>
        /// These first hold the surrounding Sunday and Saturday; Initialize then moves whichever
        /// one leaves the month back to the month's first or last day.
        /// </summary>
        private DateTime _dteWeekStart;
        private DateTime _dteWeekEnd;

        /// <summary>
        /// 현재 날짜의 월
        /// </summary>
        public int MonthNumber
        {
            get
            {
                return _nMonthNumber;
            }
        }

        /// <summary>
        /// 현재 날짜의 주
        /// </summary>
        public int WeekNumber
        {
            get
            {
                return _nWeekNumber;
            }
        }

        /// <summary>
        /// 현재 주의 시작일
        /// </summary>
        public DateTime WeekStartDate
        {
            get
            {
                return _dteWeekStart;
            }
        }

        /// <summary>
        /// 현재 주의 종료일
        /// </summary>
        public DateTime WeekEndDate
        {
            get
            {
                return _dteWeekEnd;
            }
        }
        #endregion
        #endregion

        #region 인스턴스 메서드, 연산자 메서드

        /// <summary>
        /// 현재 날짜를 이용하여 몇 주차 인가를 Return
        /// <remarks>
        /// 예) new WeekNumberMonthManager(dteCurrent).WeekNumber -> int
        /// </remarks>
        /// </summary>
        /// <param name="dteCurrent">현재 DateTime</param>
        public WeekNumberMonthManager(DateTime dteCurrent)
        {
            _dteCurrent = dteCurrent;

            Initialize();
        }

        /// <summary>
        /// 생성자 오버로딩
        /// 특정 Year, Month 의 Week Number 를 Return 
        /// <remarks>
        /// 예) new WeekNumberMonthManager(nYearNumber, nMonthNumber, nWeekNumber).WeekNumber -> int
        /// </remarks>
        /// </summary>
        /// <param name="nYearNumber">년도</param>
        /// <param name="nMonthNumber">월</param>
        /// <param name="nWeekNumber">주차</param>
        public WeekNumberMonthManager(int nYearNumber, int nMonthNumber, int nWeekNumber)
        {
            // 무조건 1일을 기준으로 한다.
            int nDay = 1;

            _dteCurrent = new DateTime(nYearNumber, nMonthNumber, nDay);
            Initialize();

            if (nWeekNumber > 1)
            {
                // From week 1's Saturday, (n - 1) * 7 - 6 days lands on the Sunday of week n, which
                // lies in the month even for the last week: June 2011, week 3 -> June 4 + 8 =
                // June 12.
                _dteCurrent = _dteWeekEnd.AddDays(((nWeekNumber - 1) * 7) - 6);
                Initialize();
            }
        }

        /// <summary>
        ///  현재날짜의 기준으로 Week Number 를 계산
        ///  - 일요일이 첫날임
        /// </summary>
        private void Initialize()
        {
            int nDayOfMonth = _dteCurrent.Day;
            int nCurrentNumber = 0;

            // Each case backs up to the week's Sunday, and nCurrentNumber becomes that Sunday's
            // day of the month, zero or negative when it falls in the previous month: Thursday
            // June 2, 2011 gives 2 - 4 = -2, which is May 29.
            switch (_dteCurrent.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    nCurrentNumber = nDayOfMonth;
                    _dteWeekStart = _dteCurrent;
                    _dteWeekEnd = _dteCurrent.AddDays(6);
                    break;
                case DayOfWeek.Monday:
                    nCurrentNumber = nDayOfMonth - 1;
                    _dteWeekStart = _dteCurrent.AddDays(-1);
                    _dteWeekEnd = _dteCurrent.AddDays(5);
                    break;
                case DayOfWeek.Tuesday:
                    nCurrentNumber = nDayOfMonth - 2;
                    _dteWeekStart = _dteCurrent.AddDays(-2);
                    _dteWeekEnd = _dteCurrent.AddDays(4);
                    break;
                case DayOfWeek.Wednesday:
                    nCurrentNumber = nDayOfMonth - 3;
                    _dteWeekStart = _dteCurrent.AddDays(-3);
                    _dteWeekEnd = _dteCurrent.AddDays(3);
                    break;
                case DayOfWeek.Thursday:
                    nCurrentNumber = nDayOfMonth - 4;
                    _dteWeekStart = _dteCurrent.AddDays(-4);
                    _dteWeekEnd = _dteCurrent.AddDays(2);
                    break;
                case DayOfWeek.Friday:
                    nCurrentNumber = nDayOfMonth - 5;
                    _dteWeekStart = _dteCurrent.AddDays(-5);
                    _dteWeekEnd = _dteCurrent.AddDays(1);
                    break;
                case DayOfWeek.Saturday:
                    nCurrentNumber = nDayOfMonth - 6;
                    _dteWeekStart = _dteCurrent.AddDays(-6);
                    _dteWeekEnd = _dteCurrent;
                    break;
            }

            _nMonthNumber = _dteCurrent.Month;
            // A provisional count of whole weeks before the Sunday, which the branches below
            // adjust.
            _nWeekNumber = nCurrentNumber / 7;

            // False only when the Sunday falls in the previous year, that is, in the first days of
            // January.
            if (_dteWeekStart.Year > _dteCurrent.AddYears(-1).Year)
            {
                // True exactly when the Sunday lies in the current month; for January,
                // AddMonths(-1) gives December of the previous year, so the year test decides.
                if (_dteWeekStart.Month > _dteCurrent.AddMonths(-1).Month || _dteWeekStart.Year > _dteCurrent.AddMonths(-1).Year)
                {
                    // With the Sunday on day d, the week is d / 7 + 1, plus one more unless d % 7
                    // is 0 or 1, since the days before it form a partial week 1. June 2011: Sunday
                    // June 5 gives 0 + 1 + 1 = 2, Sunday June 12 gives 3, and a Sunday on the 1st
                    // gives 1.
                    _nWeekNumber++;

                    int nFirstWeekSpareValue = nCurrentNumber % 7;
                    if (nFirstWeekSpareValue != 0 && nFirstWeekSpareValue != 1)
                    {
                        _nWeekNumber++;
                    }

                    // A Saturday in the next year is pulled back by its day of year, landing on
                    // December 31.
                    if (_dteCurrent.Year == (_dteWeekEnd.AddYears(-1).Year))
                    {
                        _dteWeekEnd = _dteWeekEnd.AddDays(-1 * _dteWeekEnd.DayOfYear);
                    }

                    // A Saturday in the next month is pulled back by its day to the current
                    // month's last day; after a December clip this test is false, because a month
                    // before December 31 is November.
                    if (_dteCurrent.Month == (_dteWeekEnd.AddMonths(-1).Month))
                    {
                        _dteWeekEnd = _dteWeekEnd.AddDays(-1 * _dteWeekEnd.Day);
                    }
                }
                else
                {
                    // The Sunday lies in the previous month, so this is week 1, and the start
                    // moves forward 1 - nCurrentNumber days to the 1st: June 2, 2011 gives May 29
                    // + 3 = June 1.
                    _nWeekNumber = 1;
                    nCurrentNumber = (-1 * nCurrentNumber) + 1;
                    _dteWeekStart = _dteWeekStart.AddDays(nCurrentNumber);
                }
            }
            else
            {
                // Same week 1 handling when the Sunday lies in December of the previous year.
                _nWeekNumber = 1;
                nCurrentNumber = (-1 * nCurrentNumber) + 1;
                _dteWeekStart = _dteWeekStart.AddDays(nCurrentNumber);
            }
        }
        #endregion
    }
}

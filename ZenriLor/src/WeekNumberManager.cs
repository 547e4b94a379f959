using System;

namespace ZenriLor
{
    /// <summary>
    /// Week numbers within a year, with Sunday as the first day. Week 1 is the partial week from
    /// January 1 to the first Saturday.
    /// </summary>
    public class WeekNumberManager
    {
        #region 인스턴스 멤버 필드, 상수, 프로퍼티 및 변수

        #region 생성인자 변수

        // 주차수를 알고 싶은 현재 날짜
        private DateTime _dteCurrent;
        #endregion

        #region 출력 변수

        private DateTime _dteWeekStart;
        private DateTime _dteWeekEnd;

        private int _nWeekNumber;

        /// <summary>
        /// 몇주차인가의 반환값
        /// </summary>
        public int WeekNumber
        {
            get
            {
                return _nWeekNumber;
            }
        }

        /// <summary>
        /// 현재 주의 일요일 판단
        /// </summary>
        /// <remarks>
        /// 입력 날짜가 월요일일 경우 -> 전주의 일요일
        /// 입력날짜가 일요일일 경우 -> 입력일자
        /// </remarks>
        public DateTime WeekStartDate
        {
            get
            {
                return _dteWeekStart;
            }
        }

        /// <summary>
        /// 현재 주의 토요일 판단
        /// 입력 날짜가 토요일일 경우 -> 입력 일자
        /// 입력날짜가 일요일일 경우 -> 같은 주의 토요일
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
        /// 예) new WeekNumberManager(dteCurrent).WeekNumber -> int
        /// </remarks>
        /// </summary>
        /// <param name="dteCurrent">현재 DateTime</param>
        public WeekNumberManager(DateTime dteCurrent)
        {
            _dteCurrent = dteCurrent;

            Initialize();
        }

        /// <summary>
        /// 생성자 오버로딩
        /// 특정 Year 의 Week Number 를 Return
        /// </summary>
        /// <remarks>
        /// 예) new WeekNumberManager(nYear, nWeekNumber).WeekNumber -> int
        /// </remarks>
        /// <param name="nYear">년도</param>
        /// <param name="nWeekNumber">주차</param>
        public WeekNumberManager(int nYear, int nWeekNumber)
        {
            // 무조건 1월을 기준으로 한다.
            int nMonth = 1;
            int nDay = 1;

            _dteCurrent = new DateTime(nYear, nMonth, nDay);
            Initialize();

            if (nWeekNumber > 1)
            {
                // Week 1 ends on a Saturday or on January 1 itself; adding (n - 1) * 7 - 6 days
                // lands on the Sunday of week n, which lies in the year even for the last week.
                // 2011 week 3: January 1 + 8 -> Sunday January 9, inside week 3 (January 9 to 15).
                _dteCurrent = _dteWeekEnd.AddDays(((nWeekNumber - 1) * 7) - 6);
                Initialize();
            }
        }

        /// <summary>
        /// 현재날짜의 기준으로 Week Number 를 계산
        ///  - 일요일이 첫날임
        /// </summary>
        private void Initialize()
        {
            int nCurrentNumber = 0;
            int nDayOfYear = _dteCurrent.DayOfYear;

            // Each case steps back to the Sunday of the week. nCurrentNumber is that Sunday's day
            // of the year, zero or less when the Sunday falls in the previous year.
            switch (_dteCurrent.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    nCurrentNumber = nDayOfYear;
                    _dteWeekStart = _dteCurrent;
                    _dteWeekEnd = _dteCurrent.AddDays(6);
                    break;
                case DayOfWeek.Monday:
                    nCurrentNumber = nDayOfYear - 1;
                    _dteWeekStart = _dteCurrent.AddDays(-1);
                    _dteWeekEnd = _dteCurrent.AddDays(5);
                    break;
                case DayOfWeek.Tuesday:
                    nCurrentNumber = nDayOfYear - 2;
                    _dteWeekStart = _dteCurrent.AddDays(-2);
                    _dteWeekEnd = _dteCurrent.AddDays(4);
                    break;
                case DayOfWeek.Wednesday:
                    nCurrentNumber = nDayOfYear - 3;
                    _dteWeekStart = _dteCurrent.AddDays(-3);
                    _dteWeekEnd = _dteCurrent.AddDays(3);
                    break;
                case DayOfWeek.Thursday:
                    nCurrentNumber = nDayOfYear - 4;
                    _dteWeekStart = _dteCurrent.AddDays(-4);
                    _dteWeekEnd = _dteCurrent.AddDays(2);
                    break;
                case DayOfWeek.Friday:
                    nCurrentNumber = nDayOfYear - 5;
                    _dteWeekStart = _dteCurrent.AddDays(-5);
                    _dteWeekEnd = _dteCurrent.AddDays(1);
                    break;
                case DayOfWeek.Saturday:
                    nCurrentNumber = nDayOfYear - 6;
                    _dteWeekStart = _dteCurrent.AddDays(-6);
                    _dteWeekEnd = _dteCurrent;
                    break;
            }

            _nWeekNumber = nCurrentNumber / 7;

            // 금년과 작년의 구분
            if (_dteWeekStart.Year > _dteCurrent.AddYears(-1).Year)
            {
                _nWeekNumber++;

                int nFirstWeekSpareValue = nCurrentNumber % 7;
                // A remainder of 2..6 means January 1 fell on Tuesday to Saturday, and the
                // division misses that partial first week. For 2011-01-02: 2 / 7 = 0, plus 1, plus
                // 1 gives week 2.
                if (nFirstWeekSpareValue != 0 && nFirstWeekSpareValue != 1)
                {
                    _nWeekNumber++;
                }

                if (_dteCurrent.Year == (_dteWeekEnd.AddYears(-1).Year))
                {
                    // A week end that runs into the next year is cut back to December 31:
                    // 2013-01-05 minus 5 days -> 2012-12-31.
                    _dteWeekEnd = _dteWeekEnd.AddDays(-1 * _dteWeekEnd.DayOfYear);
                }
            }
            else
            {
                // The week began last year, so it is week 1 with its start moved up to January 1.
                // For 2011-01-01 (Saturday): -5 becomes 6, and 2010-12-26 + 6 = 2011-01-01.
                _nWeekNumber = 1;
                nCurrentNumber = (-1 * nCurrentNumber) + 1;
                _dteWeekStart = _dteWeekStart.AddDays(nCurrentNumber);
            }
        }
        #endregion
    }
}

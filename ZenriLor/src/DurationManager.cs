using System;

namespace ZenriLor
{
    public class DurationManager
    {
        #region 인스턴스 멤버 필드, 상수, 프로퍼티 및 변수
        /// <summary>
        /// -1 marks February, whose length depends on the year and is set in the constructor.
        /// </summary>
        private int[] _nDayCountPerMonths = { 31, -1, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// 첫번째 날짜에서 계산된 년도수
        /// </summary>
        public int YearCount
        {
            get
            {
                return _nYearCount;
            }
        }

        /// <summary>
        /// 첫번째 날짜에서 계산된 달수
        /// </summary>
        public int MonthCount
        {
            get
            {
                return _nMonthCount;
            }
        }

        /// <summary>
        /// 첫번째 날짜에서 계산된 일수
        /// </summary>
        public int DayCount
        {
            get
            {
                return _nDayCount;
            }
        }

        #region 생성인자 변수

        /// <summary>
        /// 시작 날짜
        /// </summary>
        private DateTime _dteStartDate;

        /// <summary>
        /// 끝 날짜
        /// </summary>
        private DateTime _dteEndDate;
        #endregion

        #region 출력 변수

        /// <summary>
        /// 첫번째 날짜에서 계산된 년도수
        /// </summary>
        private int _nYearCount;

        /// <summary>
        /// 첫번째 날짜에서 계산된 달수
        /// </summary>
        private int _nMonthCount;

        /// <summary>
        /// 첫번째 날짜에서 계산된 일수
        /// </summary>
        private int _nDayCount;
        #endregion

        #endregion

        #region 인스턴스 메서드, 연산자 메서드

        /// <summary>
        /// 특정 기간의 경과년수, 경과월수, 경과일수 계산 클래스 생성
        /// </summary>
        /// <remarks>
        /// 예)
        /// DateTime dteStartDate = new DateTime(1950, 06, 10);
        /// DateTime dteEndDate = DateTime.Now;
        /// DurationManager manger = new DurationManager(dteStartDate, dteEndDate);
        /// </remarks>
        /// <param name="dteStart">시작 날짜</param>
        /// <param name="dteEnd">끝 날짜</param>
        public DurationManager(DateTime dteStart, DateTime dteEnd)
        {
            //첫번째 날짜는 작은 날짜로 설정
            if (dteStart > dteEnd)
            {
                // The start is always the earlier date, so the order of the arguments does not
                // matter. The time of day only affects this comparison.
                _dteStartDate = dteEnd;
                _dteEndDate = dteStart;
            }
            else
            {
                _dteStartDate = dteStart;
                _dteEndDate = dteEnd;
            }

            // Holds the days borrowed from the start month, then is reused as the carry (0 or 1)
            // into months and into years.
            int nAddDayCount = 0;

            //일수 계산
            //날짜수가 마이너스 값인 경우
            if (_dteStartDate.Day > _dteEndDate.Day)
            {
                //해당월의 달력수를 가져옴
                nAddDayCount = _nDayCountPerMonths[_dteStartDate.Month - 1];
            }

            // 시작월이 2월이며, int형 더하기 불가능
            if (nAddDayCount == -1)
            {
                // 윤년인지에 대한 체크
                if (DateTime.IsLeapYear(_dteStartDate.Year))
                {
                    nAddDayCount = 29;
                }
                else
                {
                    nAddDayCount = 28;
                }
            }

            //일수
            if (nAddDayCount != 0)
            {
                // A full start month is borrowed: 2011-11-20 to 2012-02-10 -> 10 + 30 - 20 = 20
                // days, with a carry of 1 month.
                _nDayCount = _dteEndDate.Day + nAddDayCount - _dteStartDate.Day;
                nAddDayCount = 1;
            }
            else
            {
                _nDayCount = _dteEndDate.Day - _dteStartDate.Day;
            }

            //월수
            if ((_dteStartDate.Month + nAddDayCount) > _dteEndDate.Month)
            {
                // Same example: 11 + 1 > 2, so months = 2 + 12 - 12 = 2 with a carry of 1 year,
                // and years = 2012 - 2012 = 0.
                _nMonthCount = _dteEndDate.Month + 12 - (_dteStartDate.Month + nAddDayCount);
                nAddDayCount = 1;
            }
            else
            {
                _nMonthCount = _dteEndDate.Month - (_dteStartDate.Month + nAddDayCount);
                nAddDayCount = 0;
            }

            //년수
            _nYearCount = _dteEndDate.Year - (_dteStartDate.Year + nAddDayCount);
        }
        #endregion

        /// <summary>
        /// Hidden so that every instance is built from two dates.
        /// </summary>
        private DurationManager()
        {
        }

        /// <summary>
        /// 해당 객체의 스트링 표현으로 설명한다.
        /// </summary>
        /// <remarks>
        /// 예) "0 년 9 월 9 일"
        /// </remarks>
        /// <returns>경과 년수, 일수, 개월수 표시</returns>
        public override string ToString()
        {
            return string.Format(@"{0} 년 {1} 월 {2} 일", _nYearCount, _nMonthCount, _nDayCount);
        }
    }
}

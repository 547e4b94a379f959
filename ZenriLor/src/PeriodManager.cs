using System;

namespace ZenriLor
{
    public class PeriodManager
    {
        #region 인스턴스 멤버 필드, 상수, 프로퍼티 및 변수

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
        /// PeriodManager manger = new PeriodManager(dteStartDate, dteEndDate);
        /// </remarks>
        /// <param name="dteStart">시작 날짜</param>
        /// <param name="dteEnd">끝 날짜</param>
        public PeriodManager(DateTime dteStart, DateTime dteEnd)
        {
            // Unlike DurationManager, the dates are not swapped; dteStart is expected to be the
            // earlier one.
            _nYearCount = dteEnd.Year - dteStart.Year;
            _nMonthCount = dteEnd.Month - dteStart.Month;
            _nDayCount = dteEnd.Day - dteStart.Day;

            if (_nDayCount < 0)
            {
                // Borrows the length of the month before dteEnd's month: 1 + ((month + 10) % 12)
                // maps 1 -> 12 and 3 -> 2. December always has 31 days, so using dteEnd.Year for
                // it changes nothing.
                _nDayCount += DateTime.DaysInMonth(dteEnd.Year, 1 + ((dteEnd.Month + 10) % 12));
                _nMonthCount--;
            }

            // Example: 2010-06-20 to 2011-03-10 -> days -10 + 28 = 18, months -3 - 1 + 12 = 8,
            // years 1 - 1 = 0.
            if (_nMonthCount < 0)
            {
                _nMonthCount += 12;
                _nYearCount--;
            }
        }
        #endregion

        /// <summary>
        /// 해당 객체의 스트링 표현으로 설명한다.
        /// </summary>
        /// <remarks>
        /// 예) "0년, 9월, 9일"
        /// </remarks>
        /// <returns>경과 년수, 일수, 개월수 표시</returns>
        public override string ToString()
        {
            return string.Format(@"{0}년, {1}월, {2}일", YearCount, MonthCount, DayCount);
        }
    }
}

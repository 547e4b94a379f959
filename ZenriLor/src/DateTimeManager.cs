using System;
using System.Globalization;

namespace ZenriLor
{
    public static class DateTimeManager
    {
        #region 정적 멤버 필드, 상수 및 변수

        // 1년 동안 각 월별 일수 (예, 1월 -> 31일)
        // 윤달과 평달의 일수가 다를경우에는 윤달의 일수는 따로 계산하여 처리.
        static int[] _nDayCountOfMonths = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        #endregion

        #region 정적 메서드, 연산자 메서드

        /// <summary>
        /// 윤년 유무에 따라서 해당월의 총 일수를 가져옵니다. (예, 1993년 12월 -> 31, 1996년 2월 -> 29)
        /// </summary>
        /// <param name="nYear">해당 년도</param>
        /// <param name="nMonth">해당 월</param>
        /// <returns>해당 월의 총 일수</returns>
        public static int GetDayCount(int nYear, int nMonth)
        {
            // 윤년의 경우에는 2월이 29일
            if (nYear.YSIsLeapYear())
            {
                // 윤년이면서 2월인 경우만 특별 처리
                if (nMonth == 2)
                {
                    return 29;
                }
                else
                {
                    return _nDayCountOfMonths[nMonth - 1];
                }
            }
            // 윤년이 아닌 경우에는 무조건 처음 배열의 멤버를 리턴
            else
            {
                // nMonth must be 1..12; any other value throws IndexOutOfRangeException from the
                // array. 1996-02 -> 29, 1900-02 -> 28.
                return _nDayCountOfMonths[nMonth - 1];
            }
        }

        /// <summary>
        /// [요일명 이름]을 반환 (영어권 요일명 이름을 출력)
        /// <remarks>설명: 예) DateTimeManager.GetGlobalDayNames()[0] : "Sunday"</remarks>
        /// </summary>
        /// <returns>요일명 이름</returns>
        public static string[] GetGlobalDayNames()
        {
            // Invariant names are always English, with index 0 for Sunday, matching the DayOfWeek
            // enum values.
            return DateTimeFormatInfo.InvariantInfo.DayNames;
        }

        /// <summary>
        /// [요일명 이름]을 반환 (현재 문화권의 요일명 이름을 출력)
        /// <remarks>설명: 예) DateTimeManager.GetLocalDayNames()[0] : "일요일"</remarks>
        /// </summary>
        /// <returns>요일명 이름</returns>
        public static string[] GetLocalDayNames()
        {
            // Follows the current thread culture, so the names change with
            // CultureInfo.CurrentCulture.
            return DateTimeFormatInfo.CurrentInfo.DayNames;
        }

        /// <summary>
        /// [요일 번호]를 반환 (일요일 -> 1)
        /// <remarks>설명: 예) DateTimeManager.GetWeekDayValue(DayOfWeek) -> int</remarks>
        /// </summary>
        /// <param name="pDayOfWeek">요일 표시값</param>
        /// <returns>요일 번호</returns>
        public static int GetWeekDayValue(DayOfWeek pDayOfWeek)
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so this gives 1 for Sunday through 7
            // for Saturday.
            return (int)(pDayOfWeek + 1);
        }

        /// <summary>
        /// 유효한 날짜인지 체크
        /// <remarks>설명: 예) DateTimeManager.IsValidDateFormat(int, int, int) -> bool</remarks>
        /// </summary>
        /// <param name="nYear">년도</param>
        /// <param name="nMonth">월</param>
        /// <param name="nDay">일</param>
        /// <returns>유효 여부</returns>
        public static bool IsValidDateFormat(int nYear, int nMonth, int nDay)
        {
            try
            {
                // The constructor's exception is the validity test: 2011, 2, 29 -> false.
                DateTime dteTemp = new DateTime(nYear, nMonth, nDay);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 특정 일자에 대한 DateTime을 반환
        /// <remarks>설명: 예) DateTimeManager.GetDateTime(int, int, int) -> DateTime</remarks>
        /// </summary>
        /// <param name="nYear">년도</param>
        /// <param name="nMonth">월</param>
        /// <param name="nDay">일</param>
        /// <returns>DateTime</returns>
        public static DateTime GetDateTime(int nYear, int nMonth, int nDay)
        {
            return new DateTime(nYear, nMonth, nDay);
        }

        /// <summary>
        /// 가능한한 작은 날짜 단위를 반환(1900년 1월 1일 00:00:00)
        /// <remarks>설명: 예) DateTimeManager.MinValue() -> DateTime</remarks>
        /// </summary>
        /// <returns>작은 날짜</returns>
        public static DateTime MinValue()
        {
            try
            {
                // The invariant culture reads the year as Gregorian, whatever calendar the current
                // culture uses.
                return Convert.ToDateTime("1900-01-01 00:00:00.0000", CultureInfo.InvariantCulture);
            }
            catch (ExceptionManager exp)
            {
                // ExceptionManager is caught first so that an already wrapped error is not wrapped
                // again. Every other exception is wrapped with the type and method name.
                throw exp;
            }
            catch (Exception exp)
            {
                throw new ExceptionManager(typeof(DateTimeManager), "MinValue()", exp);
            }
        }
        #endregion
    }
}

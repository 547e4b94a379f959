using System;
using System.Runtime.InteropServices;

namespace ZenriLor
{
    /// <summary>
    /// Win32 GetSystemTime and SetSystemTime work in UTC. nTimeZone is an hour offset applied on
    /// the way in and out, 9 by default.
    /// </summary>
    public static class SystemTimeManager
    {
        #region 정적 멤버 필드, 상수 및 변수

        /// <summary>
        /// SetSystemTime 의 Win32 API
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int SetSystemTime(ref SYSTEMTIME pSYSTEMTIME);

        /// <summary>
        /// GetSystemTime 의 Win32 API
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int GetSystemTime(out SYSTEMTIME pSYSTEMTIME);
        #endregion

        #region 정적 메서드, 연산자 메서드

        #region SetSystemTime 에 관련된 Method

        /// <summary>
        ///  시스템 시간을 변경시키는 메소드
        /// </summary>
        /// <remarks>예) SystemTimeManager.SetSystemTime(9, dteSetting)</remarks>
        /// <param name="nTimeZone">지역 타임 존 값</param>
        /// <param name="dteSetting">변경 시간</param>
        public static void SetSystemTime(int nTimeZone, DateTime dteSetting)
        {
            DateTime dteResult;

            if (nTimeZone > 0)
            {
                // Positive zone, local time to UTC: 18:00 in zone 9 becomes 09:00 UTC.
                dteResult = dteSetting.AddHours((nTimeZone * (-1)));
            }
            else
            {
                dteResult = dteSetting.AddHours((nTimeZone * (-1)));
            }

            // Fields not set in the initializer keep their default of zero, so milliseconds are
            // dropped.
            SYSTEMTIME stSYSTEMTIME = 
                new SYSTEMTIME
                {
                    Year = Convert.ToUInt16(dteResult.Year),
                    Month = Convert.ToUInt16(dteResult.Month),
                    Day = Convert.ToUInt16(dteResult.Day),
                    Hour = Convert.ToUInt16(dteResult.Hour),
                    Minute = Convert.ToUInt16(dteResult.Minute),
                    Second = Convert.ToUInt16(dteResult.Second)
                };

            // The call needs the system-time privilege; its nonzero-on-success result is
            // discarded.
            SetSystemTime(ref stSYSTEMTIME);
        }

        /// <summary>
        /// 타임 존 9 를 기준으로 시스템 시간을 변경한다.
        /// </summary>
        /// <param name="dteSetting">변경 시간</param>
        public static void SetSystemTime(DateTime dteSetting)
        {
            SetSystemTime(9, dteSetting);
        }
        #endregion

        #region GetSystemTime 에 관련된 Method

        /// <summary>
        /// 시스템 시간을 호출하는 메소드
        /// </summary>
        /// <remarks>예) SystemTimeManager.GetSystemTime(9)</remarks>
        /// <param name="nTimeZone">지역 타임 존 값</param>
        /// <returns>변경된 시스템 시간</returns>
        public static DateTime GetSystemTime(int nTimeZone)
        {
            //Structure 값을 할당함
            SYSTEMTIME stSYSTEMTIME = new SYSTEMTIME();
            // Fills the structure with the current UTC time.
            GetSystemTime(out stSYSTEMTIME);

            DateTime dteResult =
                new DateTime(Convert.ToInt32(stSYSTEMTIME.Year),
                            Convert.ToInt32(stSYSTEMTIME.Month),
                            Convert.ToInt32(stSYSTEMTIME.Day),
                            Convert.ToInt32(stSYSTEMTIME.Hour),
                            Convert.ToInt32(stSYSTEMTIME.Minute),
                            Convert.ToInt32(stSYSTEMTIME.Second),
                            Convert.ToInt32(stSYSTEMTIME.Millisecond));

            if (nTimeZone > 0)
            {
                // Positive zone, UTC to local time: 09:00 UTC becomes 18:00 in zone 9.
                return dteResult.AddHours(nTimeZone);
            }
            else
            {
                return dteResult.AddHours(nTimeZone);
            }
        }

        /// <summary>
        /// 타임 존 9 를 기준으로 시스템 시간을 가져온다.
        /// </summary>
        /// <returns>변경된 시스템 시간</returns>
        public static DateTime GetSystemTime()
        {
            return GetSystemTime(9);
        }

        #endregion
        #endregion
    }
}

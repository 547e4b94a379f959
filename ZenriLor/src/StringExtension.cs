using System;

namespace ZenriLor
{
    /// <summary>
    /// 문자열 확장 메서드 - 길이가 모자라면 예외 대신 가진 만큼만 돌려준다.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// 정수로 변환한다. 변환할 수 없으면 0.
        /// </summary>
        public static Int32 YSToInt32(this String strSource)
        {
            Int32 nResult;

            Int32.TryParse(strSource, out nResult);

            return nResult;
        }

        /// <summary>
        /// 왼쪽에서 nLength 글자를 돌려준다.
        /// </summary>
        public static String YSGetLeftString(this String strSource, Int32 nLength)
        {
            if (String.IsNullOrEmpty(strSource) || nLength <= 0)
            {
                return String.Empty;
            }

            return strSource.Substring(0, Math.Min(nLength, strSource.Length));
        }

        /// <summary>
        /// 오른쪽에서 nLength 글자를 돌려준다.
        /// </summary>
        public static String YSGetRightString(this String strSource, Int32 nLength)
        {
            if (String.IsNullOrEmpty(strSource) || nLength <= 0)
            {
                return String.Empty;
            }

            return strSource.Substring(strSource.Length - Math.Min(nLength, strSource.Length));
        }

        /// <summary>
        /// 0부터 세는 nStartIndex 위치에서 nLength 글자를 돌려준다.
        /// </summary>
        public static String YSGetMiddleString(this String strSource, Int32 nStartIndex, Int32 nLength)
        {
            if (String.IsNullOrEmpty(strSource) || nStartIndex < 0 || nStartIndex >= strSource.Length || nLength <= 0)
            {
                return String.Empty;
            }

            return strSource.Substring(nStartIndex, Math.Min(nLength, strSource.Length - nStartIndex));
        }

        /// <summary>
        /// YYYY 문자열을 그 해의 1월 1일로 변환한다.
        /// </summary>
        public static DateTime YSYYYYToDateTime(this String strSource)
        {
            return new DateTime(strSource.YSToInt32(), 1, 1);
        }

        /// <summary>
        /// YYYYMM 문자열을 그 달의 1일로 변환한다.
        /// </summary>
        public static DateTime YSYYYYMMToDateTime(this String strSource)
        {
            return new DateTime(strSource.YSGetLeftString(4).YSToInt32(), strSource.YSGetMiddleString(4, 2).YSToInt32(), 1);
        }

        /// <summary>
        /// YYYYMMDD 문자열을 날짜로 변환한다.
        /// </summary>
        public static DateTime YSYYYYMMDDToDateTime(this String strSource)
        {
            return new DateTime(strSource.YSGetLeftString(4).YSToInt32(), strSource.YSGetMiddleString(4, 2).YSToInt32(), strSource.YSGetMiddleString(6, 2).YSToInt32());
        }
    }
}

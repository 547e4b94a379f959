namespace ZenriLor
{
    /// <summary>
    /// 로그 파일 유형이 정의되어 있습니다.
    /// </summary>
    public enum LogFileType
    {
        /// <summary>
        /// 일
        /// </summary>
        Day = 0,

        /// <summary>
        /// 월
        /// </summary>
        Month = 1,

        /// <summary>
        /// 년
        /// </summary>
        Year = 2,
    }
}

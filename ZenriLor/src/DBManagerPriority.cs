namespace ZenriLor
{
    /// <summary>
    /// 데이터베이스 관리자 우선 순위가 정의되어 있습니다.
    /// </summary>
    public enum DBManagerPriority
    {
        /// <summary>
        /// 1차
        /// </summary>
        Primary = 0,

        /// <summary>
        /// 2차
        /// </summary>
        Secondary = 1,

        /// <summary>
        /// 3차
        /// </summary>
        Thirdly = 2
    }
}

namespace ZenriLor
{
    /// <summary>
    /// 데이터베이스 관리자 종류가 정의되어 있습니다.
    /// </summary>
    public enum DBManagerType
    {
        /// <summary>
        /// Microsoft SQL Server
        /// </summary>
        SQLServer = 0,

        /// <summary>
        /// Oracle
        /// </summary>
        Oracle = 1,

        /// <summary>
        /// OleDB
        /// </summary>
        OleDB = 2
    }
}

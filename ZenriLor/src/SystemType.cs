namespace ZenriLor
{
    /// <summary>
    /// 시스템 타입을 정의합니다.
    /// </summary>
    public enum SystemType
    {
        /// <summary>
        /// 클라이언트 시스템 타입입니다.
        /// </summary>
        Client = 0,

        /// <summary>
        /// 서버 시스템 타입입니다.
        /// </summary>
        Server = 1
    }
}

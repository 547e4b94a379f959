namespace ZenriLor
{
    /// <summary>
    /// 로그 메시지 관리자 기능을 정의 합니다.
    /// 예외 처리 관리자를 제공하면 로그 메시지를 반환합니다.
    /// </summary>
    public interface ILogMessageManager
    {
        /// <summary>
        /// 로그 메시지를 반환합니다.
        /// </summary>
        /// <param name="pExceptionManager">예외 처리 관리자</param>
        /// <returns>로그 메시지</returns>
        string GetLogMessage(ExceptionManager pExceptionManager);
    }
}

namespace ZenriLor
{
    /// <summary>
    /// 로깅 관리자 기능을 정의합니다.
    /// 파일, 콘솔, 오류 대화 상자 등 다양한 곳에 로깅을 할 수 있습니다.
    /// </summary>
    public interface ILogManager
    {
        /// <summary>
        /// 로깅을 실행합니다.
        /// </summary>
        /// <param name="pExceptionManager">출력할 예외 처리 관리자</param>
        void Write(ExceptionManager pExceptionManager);
    }
}

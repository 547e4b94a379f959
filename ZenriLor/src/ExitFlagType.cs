namespace ZenriLor
{
    /// <summary>
    /// 종료 처리 유형을 정의합니다.
    /// </summary>
    public enum ExitFlagType
    {
        /// <summary>
        /// 로그오프
        /// </summary>
        LogOff = 0,

        /// <summary>
        /// 종료
        /// </summary>
        Shutdown = 1,

        /// <summary>
        /// 시스템 다시 시작
        /// </summary>
        Reboot = 2,

        /// <summary>
        /// 강제 실행
        /// </summary>
        Force = 4,

        /// <summary>
        /// 전원 끄기
        /// </summary>
        PowerOff = 8,
        
        /// <summary>
        /// 강제 실행인 경우 응용 프로그램이 응답하지 않으면 강제 실행
        /// </summary>
        ForceIfHung = 16
    }
}

namespace ZenriLor
{
    /// <summary>
    /// 종료 이유 유형을 정의합니다.
    /// </summary>
    public enum ReasonType : uint
    {
        /// <summary>
        /// 응용 프로그램 문제
        /// </summary>
        ApplicationIssue = 0x00040000,

        /// <summary>
        /// 하드웨어 문제
        /// </summary>
        HardwareIssue = 0x00010000,

        /// <summary>
        /// 소프트웨어 문제
        /// </summary>
        SoftwareIssue = 0x00030000,

        /// <summary>
        /// 시스템 계획의 일부로 설계된 종료
        /// </summary>
        PlannedShutdown = 0x80000000
    }
}

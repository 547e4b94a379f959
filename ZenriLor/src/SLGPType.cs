using System;

namespace ZenriLor
{
    /// <summary>
    /// 바로가기 대상 형식을 정의합니다.
    /// </summary>
    [Flags]
    public enum SLGPType
    {
        /// <summary>
        /// 짧은 (8.3 형식)파일 이름
        /// </summary>
        ShortPath = 0x0001,

        /// <summary>
        /// UNC(통합 네이밍 지정, Unified Naming Convention 또는 Universal Naming Convention)
        /// </summary>
        UNCPriority = 0x0002,

        /// <summary>
        /// 일반 경로 이름
        /// </summary>
        RawPath = 0x0004
    }
}

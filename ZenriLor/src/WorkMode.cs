namespace ZenriLor
{
    /// <summary>
    /// 작업 모드를 정의합니다.
    /// </summary>
    public enum WorkMode
    {
        /// <summary>
        /// 준비
        /// </summary>
        Ready = 0,

        /// <summary>
        /// 조회
        /// </summary>
        Search = 1,

        /// <summary>
        /// 추가
        /// </summary>
        Insert = 2,

        /// <summary>
        /// 수정
        /// </summary>
        Update = 3
    }
}

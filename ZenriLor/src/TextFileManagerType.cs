namespace ZenriLor
{
    /// <summary>
    /// 텍스트 파일 관리자 종류가 정의되어 있습니다.
    /// </summary>
    public enum TextFileManagerType
    {
        /// <summary>
        /// 파일 쓰기
        /// </summary>
        StreamWriter = 0,

        /// <summary>
        /// 파일 읽기
        /// </summary>
        StreamReader = 1
    }
}

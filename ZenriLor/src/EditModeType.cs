namespace ZenriLor
{
    /// <summary>
    /// 편집 모드 종류가 정의 되어 있습니다.
    /// </summary>
    public enum EditModeType
    {
        /// <summary>
        /// 준비
        /// </summary>
        Ready = 0,

        /// <summary>
        /// 검색
        /// </summary>
        Search = 1,

        /// <summary>
        /// 추가 전
        /// </summary>
        BeforeAdd = 2,

        /// <summary>
        /// 추가
        /// </summary>
        Add = 3,

        /// <summary>
        /// 추가 후
        /// </summary>
        AfterAdd = 4,

        /// <summary>
        /// 갱신 전
        /// </summary>
        BeforeUpdate = 5,

        /// <summary>
        /// 갱신
        /// </summary>
        Update = 6,

        /// <summary>
        /// 갱신 후
        /// </summary>
        AfterUpdate = 7,

        /// <summary>
        /// 삭제 전
        /// </summary>
        BeforeDelete = 8,

        /// <summary>
        /// 삭제
        /// </summary>
        Delete = 9,

        /// <summary>
        /// 삭제 후
        /// </summary>
        AfterDelete = 10
    }
}

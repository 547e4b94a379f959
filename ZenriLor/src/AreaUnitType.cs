namespace ZenriLor
{
    /// <summary>
    /// 面積의 단위 종류가 정의 되어 있습니다.
    /// </summary>
    public enum AreaUnitType
    {
        /// <summary>
        /// 坪
        /// </summary>
        PYEONG = 0,

        /// <summary>
        /// 段步
        /// </summary>
        DANBO = 1,

        /// <summary>
        /// 町步
        /// </summary>
        JEONGBO = 2,

        /// <summary>
        /// 제곱미터
        /// </summary>
        Meter2 = 3
    }
}

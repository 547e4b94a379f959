namespace ZenriLor
{
    /// <summary>
    /// 무게의 단위 종류가 정의되어 있습니다.
    /// </summary>
    public enum WeightUnitType
    {
        /// <summary>
        /// 그램
        /// </summary>
        Gram = 0,

        /// <summary>
        /// 킬로그램
        /// </summary>
        Kilogram = 1,

        /// <summary>
        /// 톤
        /// </summary>
        Ton = 2,

        /// <summary>
        /// 그레인
        /// </summary>
        /// <remarks>http://en.wikipedia.org/wiki/Grain_(unit)</remarks>
        Grain = 3,

        /// <summary>
        /// 온스
        /// </summary>
        Ounce = 4,

        /// <summary>
        /// 파운드
        /// </summary>
        Pound = 5
    }
}

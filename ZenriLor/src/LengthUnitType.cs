namespace ZenriLor
{
    /// <summary>
    /// 길이의 단위 종류가 정의되어 있습니다.
    /// </summary>
    public enum LengthUnitType
    {
        /// <summary>
        /// 센티미터
        /// </summary>
        Centimeter = 0,

        /// <summary>
        /// 미터
        /// </summary>
        Meter = 1,

        /// <summary>
        /// 인치
        /// </summary>
        Inch = 2,

        /// <summary>
        /// 피트
        /// </summary>
        Feet = 3,

        /// <summary>
        /// 야드
        /// </summary>
        Yard = 4,

        /// <summary>
        /// 마일
        /// </summary>
        Mile = 5
    }
}

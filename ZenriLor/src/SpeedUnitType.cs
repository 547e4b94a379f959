namespace ZenriLor
{
    /// <summary>
    /// 속력의 단위 종류가 정의되어 있습니다.
    /// </summary>
    public enum SpeedUnitType
    {
        /// <summary>
        /// 초당 미터
        /// </summary>
        MeterPerSecond = 0,

        /// <summary>
        /// 초당 킬로미터
        /// </summary>
        KilometerPerSecond = 1,

        /// <summary>
        /// 초당 피트
        /// </summary>
        FeetPerSecond = 2,

        /// <summary>
        /// 초당 마일
        /// </summary>
        MilePerSecond = 3
    }
}

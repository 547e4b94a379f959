namespace ZenriLor
{
    /// <summary>
    /// 부피의 단위 종류가 정의되어 있습니다.
    /// </summary>
    public enum VolumeUnitType
    {
        /// <summary>
        /// 리터
        /// </summary>
        Liter = 0,

        /// <summary>
        /// 입방인치
        /// </summary>
        Inch3 = 1,

        /// <summary>
        /// 입방피트
        /// </summary>
        Feet3 = 2,

        /// <summary>
        /// 입방야드
        /// </summary>
        Yard3 = 3,

        /// <summary>
        /// 갤런(gallon)
        /// </summary>
        /// <remarks>
        /// http://en.wikipedia.org/wiki/Gallon
        /// </remarks>
        Gallon = 4,

        /// <summary>
        /// 흡(HOP)
        /// </summary>
        /// <remarks>
        /// http://terms.naver.com/entry.nhn?docId=1711796&cid=2988&categoryId=2988
        /// </remarks>
        HOP = 5
    }
}

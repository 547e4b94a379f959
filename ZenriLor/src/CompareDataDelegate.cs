using System.Data;

namespace ZenriLor
{
    /// <summary>
    /// 데이터를 비교하는 대리자 기능을 정의합니다.
    /// </summary>
    /// <param name="drSource">원본 단일 데이터</param>
    /// <param name="drTarget">대상 단일 데이터</param>
    /// <returns>비교 결과. -1 : 원본 데이터가 대상 데이터보다 작다, 0 : 원본 데이터와 대상 데이터가 같다, 1 : 원본 데이터가 대상 데이터보다 크다</returns>
    public delegate int CompareDataDelegate(DataRow drSource, DataRow drTarget);
}

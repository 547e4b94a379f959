using System;

namespace ZenriLor
{
    /// <summary>
    /// 바로가기 해석(SLR, Shell Link Resolve) 종류를 정의합니다.
    /// </summary>
    [Flags]
    public enum SLRType
    {
        /// <summary>
        /// 아무런 대화 상자를 표시하지 않고 해석합니다.
        /// </summary>
        NoUI = 0x0001,

        /// <summary>
        /// SLR_UPDATE 또는 SLR_NOUPDATE를 설정하지 않고 dwFlags 매개 변수를 사용하여 finds와 일치하는 모든 파일을 찾습니다.
        /// SLR_UPDATE와 SLR_NOUPDATE를 모두 설정해도 일치하는 모든 파일을 찾습니다.
        /// </summary>
        AnyMatch = 0x0002,

        /// <summary>
        /// 새 항목을 확인하지 않고 해석합니다.
        /// </summary>
        NoSearch = 0x0010,

        /// <summary>
        /// 마지막 조회 또는 변경 이후 파일을 이동했거나 이름을 변경한 경우 바로 가기 조회 알고리즘을 방지하고자 할 때 이 값을 사용합니다.
        /// 시스템은 제한된 시간 동안 바로 가기를 해석할 수 없을 경우 시간 초과 문제로 돌아갑니다.
        /// </summary>
        NoTrack = 0x0020,

        /// <summary>
        /// 새 항목을 확인하지 않고 해석합니다.
        /// </summary>
        NoLinkInformation = 0x0040,

        /// <summary>
        /// 확인을 차단합니다. 응용 프로그램의 대화 상자로 완료 설치 프로세스가 차단됩니다.
        /// </summary>
        InvokeMSI = 0x0080,

        /// <summary>
        /// 내부 CLSID_ShellLink 구현체에 저장된 경로 및 항목, 식별자 목록, 바로 가기 최소 속성에 따라 바로 가기가 업데이트됩니다.
        /// 바로 가기는 GetPath, GetIDList 또는 GetWindowStyle로 자동을 더티로 표시할 수 있습니다.
        /// SetPath, SetIDList 또는 SetWindowStyle에 대한 호출에 바로 가기가 각각의 경우에 더티로 표시됩니다.
        /// 이 기본 경로는 저장에 대한 요청(GetPath 또는 GetIDList)처럼 인터페이스 메서드를 명확하게 더티 플래그의 상태를 확인하지 않기 때문에 사용하는 애플리케이션에 영향을 미치지 않습니다.
        /// 대신 이러한 인터페이스 메서드는 호출하는 응용 프로그램에 관계없이 더티 상태를 변경하지 않으면서 바로 가기의 내부 데이터에 액세스합니다.
        /// (행위적으로 GetPath 및 GetIDList는 변경할 얼마 없는 상수 함수 처럼 동작한다.
        /// 그러나 IPersistFile-> GetCurFile와 같은 방법이 구현되는 경우 바로 가기 개체의 식별자 Cookie를 호출합니다.)
        /// 이동, 이름 변경 또는 삭제 작업의 경우 sTitle과 함께 이름이 표시되는 대화 상자를 표시하는 SHChangeNotify 함수의 적절한 SHCNE_RENAMEITEM 또는 SHCNE_UPDATEITEM 통지를 사용하는 것이 좋습니다.
        /// </summary>
        NoUpdate = 0x0008,

        /// <summary>
        /// 마지막으로 확인된 경로가 0이 아닌 밀리초의 매개 변수 dwTimeOut에서 허용 회수 횟수를 초과하는 경로로 업데이트됩니다.
        /// </summary>
        Update = 0x0004        
    }
}

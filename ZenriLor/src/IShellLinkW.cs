using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZenriLor
{
    /// <summary>
    /// 바로가기 기능을 정의합니다.
    /// http://wyw.dongascience.com/mycomcom/Stuffit.htm
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214F9-0000-0000-C000-000000000046")]
    public interface IShellLinkW
    {
        /// <summary>
        /// 바로가기 대상에 대한 경로와 파일 이름을 검색합니다.
        /// </summary>
        void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbFilePath, int nMaximumFilePathLength, out FINDDATA pFINDDATA, SLGPType pSLGPType);

        /// <summary>
        /// 바로 가기 대상에 대한 항목 식별자 목록을 검색합니다.
        /// </summary>
        void GetIDList(out IntPtr pItemIdentifierListHandle);

        /// <summary>
        /// 바로 가기의 대상에 대한 항목 식별자 목록을 설정합니다.
        /// Nullthis 링크에서 기존 항목 목록을 제거하려면 매개 변수를 사용합니다.
        /// </summary>
        void SetIDList(IntPtr pItemIdentifierListHandle);

        /// <summary>
        /// 바로가기에 대한 설명을 검색합니다.
        /// </summary>
        void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbDescription, int nMaximumDescriptionLength);

        /// <summary>
        /// 바로 가기에 대한 설명을 설정합니다.
        /// </summary>
        void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string strDescription);

        /// <summary>
        /// 바로 가기에 대한 작업 디렉터리를 검색합니다.
        /// </summary>
        void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbWorkingDirectory, int nMaximumWorkingDirectoryLength);

        /// <summary>
        /// 바로 가기에 대한 작업 디렉터리를 설정합니다.
        /// </summary>
        void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string strWorkingDirectory);

        /// <summary>
        /// 바로 가기 사용에 대한 명령줄 인수를 검색합니다.
        /// </summary>
        void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbArgumentList, int nMaximumArgumentListLength);

        /// <summary>
        /// 바로 가기 사용에 대한 명령줄 인수를 설정합니다.
        /// </summary>
        void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string strArgumentList);

        /// <summary>
        /// 바로 가기와 관련된 바로 가기 키(핫 키)를 검색합니다.
        /// </summary>
        void GetHotkey(out short shHotkey);

        /// <summary>
        /// 바로 가기와 연결된 핫 키를 설정합니다.
        /// </summary>
        void SetHotkey(short shHotkey);

        /// <summary>
        /// 프로그램의 창 모양을 검색합니다.
        /// </summary>
        void GetShowCmd(out int nShowCommand);

        /// <summary>
        /// 프로그램의 창 모양을 설정합니다.
        /// </summary>
        void SetShowCmd(int nShowCommand);

        /// <summary>
        /// 바로 가기에 대한 아이콘을 검색합니다.
        /// </summary>
        void GetIconLocation([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbIconFilePath, int nMaximumIconFilePathLength, out int nIconHandle);

        /// <summary>
        /// 바로 가기에 대한 아이콘을 설정합니다.
        /// 파일이 여러 개의 아이콘을 포함하는 경우 매개 변수 nIconHandle을(를) 사용하여 아이콘 위치를 지정합니다.
        /// </summary>
        void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string strIconFilePath, int nIconHandle);

        /// <summary>
        /// 바로 가기 대상에 대한 상대 경로를 설정합니다.
        /// </summary>
        void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string strRelativePath, int nReserved);

        /// <summary>
        /// 바로 가기를 확인합니다. 바로 가기 경로, 항목 식별자 목록 및 Microsoft Windows Installer 바로 가기를 확인합니다.
        /// </summary>
        void Resolve(IntPtr pWindowHandle, SLRType pSLRType);

        /// <summary>
        /// 바로가기에 대한 경로와 파일 이름을 설정합니다.
        /// </summary>
        void SetPath([MarshalAs(UnmanagedType.LPWStr)] string strFilePath);
    }
}

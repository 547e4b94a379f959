using System.Runtime.InteropServices;

namespace ZenriLor
{
    /// <summary>
    /// 토큰 권한을 정의합니다.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TokenPrivileges
    {
        /// <summary>
        /// 개수입니다.
        /// </summary>
        public int PrivilegeCount;

        /// <summary>
        /// LUID
        /// </summary>
        public long LUID;

        /// <summary>
        /// 특성입니다.
        /// </summary>
        public int Attributes;
    }
}

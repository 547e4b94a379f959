using System.Runtime.InteropServices;

namespace ZenriLor
{
    /// <summary>
    /// Win32 WIN32_FIND_DATAW 구조체입니다.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FINDDATA
    {
        public uint FileAttributes;
        public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
        public uint FileSizeHigh;
        public uint FileSizeLow;
        public uint Reserved0;
        public uint Reserved1;

        /// <summary>
        /// 260 is MAX_PATH. With CharSet.Unicode both strings are inline UTF-16 buffers, so field
        /// order and these sizes must match WIN32_FIND_DATAW.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string FileName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string AlternateFileName;
    }
}

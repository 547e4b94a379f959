using System.Runtime.InteropServices;

namespace ZenriLor
{
    /// <summary>
    /// Win32 SYSTEMTIME 구조체입니다.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public ushort Year;
        public ushort Month;
        /// <summary>
        /// DayOfWeek sits between Month and Day as in the native struct.
        /// </summary>
        public ushort DayOfWeek;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public ushort Millisecond;
    }
}

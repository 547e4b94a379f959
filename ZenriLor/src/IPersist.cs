/*
 * Declares the COM IPersist interface for interop, matched by its interface GUID and called
 * through IUnknown, to read an object's class identifier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenriLor
{
    /// <summary>
    /// PID 관리자 기능을 정의합니다.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000010c-0000-0000-c000-000000000046")]
    public interface IPersist
    {
        /// <summary>
        /// PreserveSig keeps the native signature, so a failing HRESULT from this call raises no
        /// .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void GetClassID(out Guid pClassGuid);
    }
}

/*
 * Declares a COM interface, imported by GUID and based on IUnknown, whose three message-filter
 * callbacks managed code can implement.
 */
namespace BelveNex.Plugins.Excel.ExcelClient
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00000016-0000-0000-C000-000000000046"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IOleMessageFilter
    {
        /// <summary>
        /// PreserveSig makes each method return its int result directly instead of turning failure
        /// codes into exceptions.
        /// </summary>
        [PreserveSig]
        int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);
        [PreserveSig]
        int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);
        [PreserveSig]
        int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
    }
}

/*
 * Declares a COM interface, reached through IUnknown, that stores and reads named values and holds
 * a context name object. Its methods must stay in the native vtable order, or calls land on the
 * wrong entries. None of them uses PreserveSig, so a failing HRESULT surfaces as a thrown
 * exception.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.Shared.Fusion
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7C23FF90-33AF-11D3-95DA-00A024A85B51")]
    internal interface IApplicationContext
    {
        void SetContextNameObject(IAssemblyName pName);

        void GetContextNameObject(
            out IAssemblyName ppName);

        void Set(
            [MarshalAs(UnmanagedType.LPWStr)] string szName,
            int pvValue,
            uint cbValue,
            uint dwFlags);

        void Get(
            [MarshalAs(UnmanagedType.LPWStr)] string szName,
            out int pvValue,
            ref uint pcbValue,
            uint dwFlags);

        void GetDynamicDirectory(
            out int wzDynamicDir,
            ref uint pdwSize);
    }


}

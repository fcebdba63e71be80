/*
 * Declares a COM name object whose properties are set and read one at a time by numeric id. Every
 * method uses PreserveSig and returns its HRESULT as an int. GetDisplayName and GetName fill a
 * caller-supplied StringBuilder. The builder's capacity must cover the length passed in the ref
 * count argument, which the call may update. Method order must match the native vtable.
 */
using System;
 
using System.Text;
using System.Runtime.InteropServices;

namespace Valdavan.Shared.Fusion
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CD193BC0-B4BC-11D2-9833-00C04FC31D2E")]
    internal interface IAssemblyName
    {
        [PreserveSig]
        int Set(
            uint PropertyId,
            IntPtr pvProperty,
            uint cbProperty);

        /// <summary>
        /// The caller allocates pvProperty; pcbProperty passes its byte size by ref and may come
        /// back changed.
        /// </summary>
        [PreserveSig]
        int Get(
            uint PropertyId,
            IntPtr pvProperty,
            ref uint pcbProperty);

        [PreserveSig]
        int Finalize();

        [PreserveSig]
        int GetDisplayName(
            [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder szDisplayName,
            ref uint pccDisplayName,
            uint dwDisplayFlags);

        // the real return type is HRESULT; the above is the way to set it up 
        // (avoiding compiler warnings)

        [PreserveSig]
        int BindToObject(
            Object refIID,
            Object pAsmBindSink,
            IApplicationContext
            pApplicationContext,
            [MarshalAs(UnmanagedType.LPWStr)] string szCodeBase,
            long llFlags,
            int pvReserved,
            uint cbReserved,
            out int ppv);

        [PreserveSig]
        int GetName(
            ref uint lpcwBuffer,
            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwzName);

        /// <summary>
        /// Returns the version as two 32-bit halves, high then low.
        /// </summary>
        [PreserveSig]
        int GetVersion(
            out uint pdwVersionHi,
            out uint pdwVersionLow);

        [PreserveSig]
        int IsEqual(
            IAssemblyName pName,
            uint dwCmpFlags);

        [PreserveSig]
        int Clone(out IAssemblyName pName);
    }
}

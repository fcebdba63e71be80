/*
 * Every method here uses PreserveSig, so each returns its HRESULT as an int instead of throwing.
 * Callers must check that value: zero means success and negative values mean failure. Declaration
 * order must match the native vtable, because calls are dispatched by slot position. Strings
 * marshal as wide-character pointers. Reserved and info arguments such as pvReserved and pAsmInfo
 * pass as raw IntPtr, so any structure behind pAsmInfo must be laid out and pinned by the caller.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.Shared.Fusion
{
    /// <summary>
    /// A wrapper that exposes the methods of Fusion's native IAssemblyCache in a .NET compatible manner.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E707DCDE-D1CD-11D2-BAB9-00C04F8ECEAE")]
    internal interface IAssemblyCache
    {

        [PreserveSig]
        int UninstallAssembly(
            uint dwFlags,
            [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName,
            IntPtr pvReserved,
            out uint pulDisposition);

        [PreserveSig]
        int QueryAssemblyInfo(
            uint dwFlags,
            [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName,
            IntPtr pAsmInfo);

        [PreserveSig]
        int CreateAssemblyCacheItem(
            uint dwFlags,
            IntPtr pvReserved,
            out IAssemblyCacheItem ppAsmItem,
            [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName);

        [PreserveSig]
        int CreateAssemblyScavenger(
            out Object ppAsmScavenger);

        [PreserveSig]
        int InstallAssembly(
            uint dwFlags,
            [MarshalAs(UnmanagedType.LPWStr)] string pszManifestFilePath,
            IntPtr pvReserved);
    }

}

/*
 * Declares a COM interface without PreserveSig, so failures throw as exceptions. CreateStream
 * hands back a UCOMIStream to write into. Method order must follow the native vtable.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.Shared.Fusion
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9E3AAEB4-D1CD-11D2-BAB9-00C04F8ECEAE")]
    internal interface IAssemblyCacheItem
    {
        void CreateStream(
            [MarshalAs(UnmanagedType.LPWStr)] string pszName,
            uint dwFormat,
            uint dwFlags,
            uint dwMaxSize,
            out UCOMIStream ppStream);

        void IsNameEqual(
            IAssemblyName pName);

        void Commit(
            uint dwFlags);

        void MarkAssemblyVisible(
            uint dwFlags);
    }


}

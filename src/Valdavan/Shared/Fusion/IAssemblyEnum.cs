/*
 * Declares a COM enumerator that yields one context and name per GetNextAssembly call. All three
 * methods return their HRESULT as int rather than throwing.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.Shared.Fusion
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("21B8916C-F28E-11D2-A473-00C04F8EF448")]
    internal interface IAssemblyEnum
    {
        [PreserveSig]
        int GetNextAssembly(
            out IApplicationContext ppAppCtx,
            out IAssemblyName ppName,
            uint dwFlags);

        [PreserveSig]
        int Reset();

        [PreserveSig]
        int Clone(out IAssemblyEnum ppEnum);
    }


}

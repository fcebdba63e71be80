/*
 * Declares a COM interface for reading a record of past activations. A caller first counts the
 * activations, then reads each one's 64-bit date by index. That date is passed by ref to the later
 * methods to select one activation's runtime version, assembly count and assemblies. Only the
 * string getters use PreserveSig and return their HRESULT; the void methods throw on failure.
 */
using System;
 
using System.Text;
using System.Runtime.InteropServices;

namespace Valdavan.Shared.Fusion
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1D23DF4D-A1E2-4B8B-93D6-6EA3DC285A54")]
    internal interface IHistoryReader
    {
        [PreserveSig]
        int GetFilePath(
            [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder wzFilePath,
            ref uint pdwSize);

        [PreserveSig]
        int GetApplicationName(
            [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder wzAppName,
            ref uint pdwSize);

        [PreserveSig]
        int GetEXEModulePath(
            [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder wzExePath,
            ref uint pdwSize);

        void GetNumActivations(
            out uint pdwNumActivations);

        void GetActivationDate(
            uint dwIdx,
            out long pftDate);

        /// <summary>
        /// Takes the date read from GetActivationDate to choose which activation's runtime version
        /// fills the builder.
        /// </summary>
        [PreserveSig]
        int GetRunTimeVersion(
            ref long pftActivationDate,
            [MarshalAs(UnmanagedType.LPWStr), Out] StringBuilder wzRunTimeVersion,
            ref uint pdwSize);

        void GetNumAssemblies(
            ref long pftActivationDate,
            out uint pdwNumAsms);

        void GetHistoryAssembly(
            ref long pftActivationDate,
            uint dwIdx,
            [MarshalAs(UnmanagedType.IUnknown)] out Object ppHistAsm);
    }


}

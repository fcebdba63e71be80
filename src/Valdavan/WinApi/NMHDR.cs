/*
 * Mirrors the Win32 NMHDR header; idFrom is pointer-sized, while code stays 32-bit.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct NMHDR
    {
        public IntPtr hwndFrom;
        public UIntPtr idFrom;
        public int code;
    }
}

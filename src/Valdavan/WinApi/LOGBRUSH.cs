/*
 * Mirrors Win32 LOGBRUSH; lbHatch is pointer-sized, so the struct's size follows process bitness.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct LOGBRUSH
    {
        public int lbStyle;
        public int lbColor;
        public UIntPtr lbHatch;
    }
}

/*
 * Mirrors the Win32 custom-draw notification data. It embeds NMHDR and RECT by value so the layout
 * matches native memory, and its pointer-sized fields make its size follow process bitness.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct NMCUSTOMDRAW
    {
        public NMHDR hdr;
        public int dwDrawStage;
        public IntPtr hdc;
        public RECT rc;
        public UIntPtr dwItemSpec;
        public int uItemState;
        public IntPtr lItemlParam;
    }
}

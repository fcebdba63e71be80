/*
 * Mirrors the Win32 tree-view item record, in which mask selects which fields are valid. pszText
 * is a raw pointer, so text must be marshaled by hand, with cchTextMax giving its buffer length.
 */
using System;
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct TVITEM
    {
        public uint mask;
        public IntPtr hItem;
        public uint state;
        public uint stateMask;
        public IntPtr pszText;
        public Int32 cchTextMax;
        public Int32 iImage;
        public Int32 iSelectedImage;
        public Int32 cChildren;
        public IntPtr lParam; 
    }

}

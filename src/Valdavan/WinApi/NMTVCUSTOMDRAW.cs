 
/*
 * Extends NMCUSTOMDRAW for tree views by embedding it first, then adding text and background
 * colors.
 */
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct NMTVCUSTOMDRAW
    {
        public NMCUSTOMDRAW nmcd;
        public uint clrText;
        public uint clrTextBk;
        public int iSubItem;
    }
}

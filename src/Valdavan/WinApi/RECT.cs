 
/*
 * Mirrors Win32 RECT; right and bottom are edge coordinates, not width and height.
 */
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}

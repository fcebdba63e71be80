 
/*
 * Mirrors Win32 SIZE: a width cx and height cy as 32-bit integers.
 */
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct SIZE
    {
        public int cx;
        public int cy;
    }
}

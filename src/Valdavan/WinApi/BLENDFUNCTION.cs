 
/*
 * Mirrors Win32 BLENDFUNCTION as four bytes kept in sequential native order.
 */
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct BLENDFUNCTION
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }

}

/*
 * Mirrors Win32 SERVER_INFO_101. Name and comment arrive as IntPtr, so callers must marshal those
 * strings themselves.
 */
using System;
 
using System.Runtime.InteropServices;

namespace Valdavan.WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    struct SERVER_INFO_101
    {
        public int sv101_platform_id;
        public IntPtr sv101_name;
        public int sv101_version_major;
        public int sv101_version_minor;
        public int sv101_type;
        public IntPtr sv101_comment;
    }
}

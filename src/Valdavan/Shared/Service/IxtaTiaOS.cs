/*
 * Returns true only for a Win32NT platform with major version 5 and minor version 1; every other
 * combination gives false.
 */
using System;

namespace Valdavan.Shared.Service
{
	sealed class IxtaTiaOS
	{
		public static bool IsWindowsXP
		{
			get
			{
				PlatformID platform = Environment.OSVersion.Platform;
				int majorVersion = Environment.OSVersion.Version.Major;
				int minorVersion = Environment.OSVersion.Version.Minor;
				if(platform == PlatformID.Win32NT && majorVersion == 5 && minorVersion == 1)
				{
					return true;
				}
				return false;
			}
		}
	}
}

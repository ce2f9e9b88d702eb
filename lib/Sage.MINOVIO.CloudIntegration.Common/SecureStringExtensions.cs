/*
 * Copies a SecureString's text into an ordinary string through an unmanaged Unicode buffer, which
 * the finally block zeroes and frees even if the copy fails; null yields "".
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	public static class SecureStringExtensions
	{
		public static string ToUnencryptedString(this SecureString secure)
		{
			if (secure == null)
				return "";
			IntPtr text = Marshal.SecureStringToGlobalAllocUnicode(secure);
			try
			{
				return Marshal.PtrToStringUni(text);
			}
			finally
			{
				Marshal.ZeroFreeGlobalAllocUnicode(text);
			}
		}
	}
}

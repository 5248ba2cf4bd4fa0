// Stand-in for OpenNETCF's Core, written from its callers (007 WinAPIException): FormatMessage takes
// the system text of an error code from the framework's Win32Exception instead of the OS message table.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace OpenNETCF.Win32
{
	public static class Core
	{
		[Flags]
		public enum FormatMessageFlags
		{
			AllocateBuffer = 0x100,
			FromSystem = 0x1000
		}

		/// <summary>
		/// Only system messages are known. With AllocateBuffer the text is returned in a buffer
		/// that the caller frees with FreeHGlobal. Returns the number of characters, or 0 when there is
		/// no text.
		/// </summary>
		public static int FormatMessage(FormatMessageFlags dwFlags, int lpSource, int dwMessageId, int dwLanguageId, out IntPtr lpBuffer, int nSize, int[] Arguments)
		{
			lpBuffer = IntPtr.Zero;
			if ((dwFlags & FormatMessageFlags.FromSystem) == 0 || (dwFlags & FormatMessageFlags.AllocateBuffer) == 0)
			{
				return 0;
			}
			string text = new Win32Exception(dwMessageId).Message;
			if (string.IsNullOrEmpty(text))
			{
				return 0;
			}
			lpBuffer = Marshal.StringToHGlobalUni(text);
			return text.Length;
		}
	}
}

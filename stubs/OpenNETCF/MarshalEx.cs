// Stand-in for OpenNETCF's MarshalEx, written from its callers (007 WinAPIException); hands the work
// on to the framework's Marshal.
using System;
using System.Runtime.InteropServices;

namespace OpenNETCF.Runtime.InteropServices
{
	public static class MarshalEx
	{
		public static int GetLastWin32Error()
		{
			return Marshal.GetLastWin32Error();
		}

		/// <summary>
		/// Reads length characters starting offset bytes into the buffer.
		/// </summary>
		public static string PtrToStringUni(IntPtr ptr, int offset, int length)
		{
			return Marshal.PtrToStringUni(new IntPtr(ptr.ToInt64() + offset), length);
		}

		public static void FreeHGlobal(IntPtr hglobal)
		{
			Marshal.FreeHGlobal(hglobal);
		}
	}
}

/*
 * Turns a failed Win32 call into an exception whose message has the system's text for the error
 * code appended, and keeps that code in Win32Error.
 */
using System;
using OpenNETCF.Runtime.InteropServices;

namespace OpenNETCF.Win32
{
	/// <summary>
	/// Provides an exception class for failed Win32 API function calls.
	/// </summary>
	public class WinAPIException : Exception
	{
		int win32Error;

		public WinAPIException(string Message) : base(Message + " " + WinAPIException.GetErrorMessage(MarshalEx.GetLastWin32Error()))
		{
			win32Error = MarshalEx.GetLastWin32Error();
		}

        public WinAPIException(Exception ex) : base(ex.Message)
        {
            win32Error = 0;
        }

		public WinAPIException(string Message, int ErrorCode) : base(Message + " " + WinAPIException.GetErrorMessage(ErrorCode))
		{
			win32Error = ErrorCode;
		}

		public int Win32Error
		{
			get
			{
				return win32Error;
			}
		}

		/// <summary>
		/// Asks the system to allocate and fill a text buffer for ErrNo. Ret is the number of
		/// characters written, and 0 means the lookup failed.
		/// </summary>
		internal static string GetErrorMessage(int ErrNo)
		{
			IntPtr lpMsgBuf;

			int Ret = Core.FormatMessage(
				Core.FormatMessageFlags.AllocateBuffer|Core.FormatMessageFlags.FromSystem,
				0,
				ErrNo,
				0,
				out lpMsgBuf,
				0,
				null
				);
			
			if (Ret == 0)
			{
				// The fallback shows the code in decimal and hex, for example 5 becomes "Error 5
				// (0x5)".
				return string.Format("Error {0} (0x{0:X})", ErrNo);
			}

			// The buffer is copied into a managed string before it is freed, so this order must be
			// kept.
			string s = MarshalEx.PtrToStringUni(lpMsgBuf, 0, Ret);
			MarshalEx.FreeHGlobal(lpMsgBuf);
			return s;
		}
	}
}

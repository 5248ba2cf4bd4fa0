/*
 * Managed layouts of the Win32 TIME_ZONE_INFORMATION and SYSTEMTIME structures, laid out
 * sequentially with Unicode names held in fixed 32-character buffers, so they can be passed to
 * GetTimeZoneInformation.
 */
using System;
using System.Runtime.InteropServices;

namespace SurveyToGo.Utils
{
	// ***********************************************
	// Used in GetTimeZoneInformation() call inside of CE only.
	// ***********************************************
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode)]
		public struct TimeZoneInformation 
	{
		public int bias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
		public string standardName;
		public SystemTime standardDate; 
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
		public string daylightName; 
		public SystemTime daylightDate; 
		public int daylightBias;
	}

	/// <summary>
	/// Eight 16-bit fields in Win32 SYSTEMTIME order; the field order must not change.
	/// </summary>
	public struct SystemTime 
	{ 
		public short Year;
		public short Month;
		public short DayOfWeek;
		public short Day;
		public short Hour;
		public short Minute;
		public short Second;
		public short Milliseconds;
	}
}

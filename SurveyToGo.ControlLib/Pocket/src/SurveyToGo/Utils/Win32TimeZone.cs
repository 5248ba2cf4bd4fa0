using System;

namespace SurveyToGo.Utils
{
	/// <summary>
	/// A time zone as Win32 describes it: TimeHelper turns it into the TimeZoneInformation that
	/// SetTimeZoneInformation takes.
	/// </summary>
	public class Win32TimeZone
	{
		public int Bias;
		public int DayLightBias;
		public SystemTime DayLight;
		public SystemTime Std;
		public string DaylightName;
		public string StandardName;
	}
}

using System;

namespace SurveyToGo.GeneralUtils
{
	public class VersionCompare
	{
		public enum eVersionCheck
		{
			None = 0,			// no changes
			Revision = 1,		// minor change, no meaning
			Build = 2,			// small changes, probably with no meaning
			Minor = 3,			// some changes that may require online update
			Major = 4			// significant changes - online update required
		};

		/// <summary>
		/// just revision or build versions (1.11.00.8 and 1.11.00.07)
		/// or missed last number or both (1.11.00 and 1.11.00.08)
		/// </summary>
		public static bool HasMinorOrMajorChange(string inNew, string inCurr)
		{
			return CheckVersions(inNew, inCurr) >= eVersionCheck.Minor;
		}

		public static eVersionCheck CheckVersions(string inNew, string inCurr)
		{
			eVersionCheck eRes = eVersionCheck.None;

			try
			{
				// Equal strings, including two nulls, skip parsing and rate None.
				if (inNew != inCurr)
				{
					string[] parsedNew = inNew.Split('.');
					string[] parsedCurr = inCurr.Split('.');

					// Levels are checked from major down. For example, "1.12.0" against "1.11.5"
					// gives 12-11>0, so Minor.
					if (CompareItem(parsedNew, parsedCurr, 0) != 0)
						eRes = CompareItem(parsedNew, parsedCurr, 0) > 0 ? eVersionCheck.Major : eVersionCheck.None;
					else if (CompareItem(parsedNew, parsedCurr, 1) != 0)
						eRes = CompareItem(parsedNew, parsedCurr, 1) > 0 ? eVersionCheck.Minor : eVersionCheck.None;
					else if (CompareItem(parsedNew, parsedCurr, 2) != 0)
						eRes = CompareItem(parsedNew, parsedCurr, 2) > 0 ? eVersionCheck.Build : eVersionCheck.None;
					else if (CompareItem(parsedNew, parsedCurr, 3) != 0)
						eRes = eVersionCheck.Revision;
				}
			}
			catch
			{
			}

			return eRes;
		}

		// returns > 0 if new
		static int CompareItem(string[] inNew, string[] inCurr, int inIdx)
		{
			int nRes = 0;

			if (inNew.Length > inIdx && inCurr.Length > inIdx)
			{
				int n1 = int.Parse(inNew[inIdx]);
				int n2 = int.Parse(inCurr[inIdx]);

				nRes = n1 - n2;
			}

			return nRes;
		}
	}
}

using System;
using System.Globalization;

namespace EVVAVEL.OperatorConsole
{
	public static partial class StaticUtils
	{
		/// <summary>
		/// A date read from an imported batch sheet: in the user's culture first, then the invariant
		/// one; null when the text is empty or no date.
		/// </summary>
		public static DateTime? ReadDateTime(string inValue)
		{
			DateTime res;
			if (string.IsNullOrEmpty(inValue))
				return null;
			if (DateTime.TryParse(inValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out res))
				return res;
			if (DateTime.TryParse(inValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out res))
				return res;
			return null;
		}
	}
}

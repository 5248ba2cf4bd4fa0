using System;
using ALVATRA;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's shared connections (set once at login) and small helpers.
	/// </summary>
	public static partial class StaticUtils
	{
		private static SurveyToGo.ClientAPI.APIProvider sSTGAPI;
		private static ALVATRAProvider sALVATRA;

		public static SurveyToGo.ClientAPI.APIProvider STGAPI
		{
			get { return sSTGAPI; }
			set { sSTGAPI = value; }
		}

		public static ALVATRAProvider ALVATRA
		{
			get { return sALVATRA; }
			set { sALVATRA = value; }
		}

		/// <summary>What separates the values a user types into one filter box (IDs, external IDs, data).</summary>
		public static readonly char[] kDeparatetor = new char[] { ',', ';', '\r', '\n' };

		/// <summary>The whole numbers in a list typed by the user (split by inSeparators, else kDeparatetor); pieces that are not numbers are skipped.</summary>
		public static int[] ConvertToIntArray(string inText, char[] inSeparators = null)
		{
			System.Collections.Generic.List<int> numbers = new System.Collections.Generic.List<int>();
			if (!string.IsNullOrEmpty(inText))
			{
				foreach (string piece in inText.Split(inSeparators ?? kDeparatetor))
				{
					int number;
					if (int.TryParse(piece.Trim(), out number))
					{
						numbers.Add(number);
					}
				}
			}
			return numbers.ToArray();
		}
	}
}

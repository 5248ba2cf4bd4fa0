using System;
using System.Drawing;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Stores a colour as text, "Name;ARGB", so that colours that are not known by name survive a
	/// round trip (Color.Red gives "Red;-65536").
	/// </summary>
	public struct SColor
	{
		public static string GetColorString(Color inColor)
		{
			return inColor.Name + ";" + inColor.ToArgb().ToString();
		}

		/// <summary>
		/// A null or empty string, or a malformed one, gives Color.Empty.
		/// </summary>
		public static Color ToColor(string inColorString)
		{
			Color ret = Color.Empty;
			if (!string.IsNullOrEmpty(inColorString))
			{
				string[] parts = inColorString.Split(';');
				ret = Color.FromName(parts[0]);
				// A name that is not a known colour is rebuilt from the stored ARGB value.
				if (!ret.IsKnownColor)
				{
					try
					{
						ret = Color.FromArgb(int.Parse(parts[1]));
					}
					catch
					{
						ret = Color.Empty;
					}
				}
			}
			return ret;
		}
	}
}

using System;
using System.Runtime.Serialization;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Reads entries that older saved data may lack, without throwing.
	/// </summary>
	internal static class Utils
	{
		/// <summary>
		/// Sets ioValue from the entry inName when the data holds it; otherwise ioValue is left as
		/// it is.
		/// </summary>
		public static void SafeGetValueValue<T>(SerializationInfo inInfo, string inName, ref T ioValue) where T : struct
		{
			SerializationInfoEnumerator lEntries = inInfo.GetEnumerator();
			while (lEntries.MoveNext())
			{
				if (lEntries.Name == inName)
				{
					ioValue = (T)inInfo.GetValue(inName, typeof(T));
					return;
				}
			}
		}

		/// <summary>
		/// Returns the entry inName, or null when the data does not hold it.
		/// </summary>
		public static T SafeGetValueRef<T>(SerializationInfo inInfo, string inName) where T : class
		{
			SerializationInfoEnumerator lEntries = inInfo.GetEnumerator();
			while (lEntries.MoveNext())
			{
				if (lEntries.Name == inName)
				{
					return (T)inInfo.GetValue(inName, typeof(T));
				}
			}
			return null;
		}
	}
}

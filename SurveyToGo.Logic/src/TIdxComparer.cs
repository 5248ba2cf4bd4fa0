/*
 * Sorts Topic objects by ascending Index, using one shared instance that is created on first use.
 * Compare casts both arguments to Topic, so any other type throws InvalidCastException.
 */
using System;
using System.Collections;

namespace SurveyToGo.Logic
{
	/// <summary>Comparer class to be used with Topics sorting.</summary>
	public class TIdxComparer : IComparer
	{
		#region Static Variables

		private static TIdxComparer sThis;

		#endregion Static Variables

		#region Static Properties
		
		public static TIdxComparer Instance
		{
			get
			{
				if(sThis == null)
					sThis = new TIdxComparer();
				return sThis;
			}
		}
		#endregion Static Properties

		private TIdxComparer()
		{
		}

		#region IComparer Members

		public int Compare(object x, object y)
		{
			// For indexes 2 and 5 this returns -3, so x sorts first.
			return((((Topic) x).Index - ((Topic) y).Index));
		}

		#endregion
	}
}

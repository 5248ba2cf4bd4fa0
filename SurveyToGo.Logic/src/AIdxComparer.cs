using System;
using System.Collections;

namespace SurveyToGo.Logic
{
	/// <summary>
	/// Comparer che compara per indice
	/// </summary>
	public class AIdxComparer: IComparer
	{
		/// <summary>
		/// Created lazily on first use with no locking, so concurrent first calls could each build
		/// an instance.
		/// </summary>
		static private AIdxComparer sThis = null;
		static public AIdxComparer Instance
		{
			get
			{
				if (sThis == null)
				{
					sThis = new AIdxComparer();
				}
				return sThis;
			}
		}

		private AIdxComparer()
		{
		}

		// compare by index
		public int Compare(object x, object y)
		{
			// Subtracting gives ascending Idx order, e.g. 2 and 5 give -3, so x sorts first; both
			// arguments must be Answer.
			return ((Answer)x).Index - ((Answer)y).Index;
		}
	}
}

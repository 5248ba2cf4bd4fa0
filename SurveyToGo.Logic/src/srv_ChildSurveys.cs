/*
 * Loads the child-survey links of one survey in ItemOrder order. The comparer sorts in memory, and
 * the sort statement orders rows from a DataTable. One shared comparer instance serves every
 * ChildSurveys collection.
 */
namespace SurveyToGo.Logic
{
	using System;
	using System.Data;
	using System.Collections;

	public class ChildSurveysIdxComparer : IComparer
	{
		 private static ChildSurveysIdxComparer sThis;

		private ChildSurveysIdxComparer ()
		{
		}

		/// <summary>
		/// Created lazily on first access and then reused.
		/// </summary>
		public static ChildSurveysIdxComparer Instance {
			get {
				if (sThis == null) {
					sThis = new ChildSurveysIdxComparer ();
				}

				return sThis;
			}
		}

		public int Compare (Object x, Object y)
		{
			// Ascending by ItemOrder: negative when x comes first. Both arguments must be
			// ChildSurvey or the cast throws InvalidCastException.
			return ((ChildSurvey)x).ItemOrder - ((ChildSurvey)y).ItemOrder;
		}
	}

	public class ChildSurveys : SurveyObjectCollection
	{
		public static string sTableName = "ChildSurveys";
		private Survey mSurvey;

		public ChildSurveys (Survey inSurvey)
		{
			mSurvey = inSurvey;
		}

		protected override string GetTableName ()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject ()
		{
			return new ChildSurvey (mSurvey);
		}

		protected override string GetSelectStatment ()
		{
			return String.Format ("SurveyID = '{0}'", mSurvey.ID);
		}

		protected internal override IComparer GetComparer ()
		{
			return ChildSurveysIdxComparer.Instance;
		}

		/// <summary>
		/// Sorts ascending by ItemOrder only when the table has that column; otherwise it returns
		/// null and no sort is set.
		/// </summary>
		protected override string GetSortStatement (DataTable inTable)
		{
			string sort = null;

			if (inTable != null && inTable.Columns.Contains ("ItemOrder")) {
				sort = "ItemOrder asc";
			}
			return sort;
		}

		public void Add (ChildSurvey inReportGroup)
		{
			List.Add (inReportGroup);
		}

		public ChildSurvey this [int index] {
			get {
				// A direct cast, so an item that is not a ChildSurvey throws InvalidCastException.
				return (ChildSurvey)List[index];
			}
		}

	};
}

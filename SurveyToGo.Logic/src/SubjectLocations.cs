/*
 * Holds the SubjectLocation rows, optionally limited to one subject chosen by the constructor
 * argument.
 */
namespace SurveyToGo.Logic
{
	using System;

	public class SubjectLocations : SurveyObjectCollection
	{
		public static string sTableName = "SubjectLocations";
		private int mSubjectID;

		public SubjectLocations (int inSubjectID)
		{
			mSubjectID = inSubjectID;
		}

		protected override string GetTableName ()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject ()
		{
			return new SubjectLocation ();
		}

		/// <summary>
		/// A subject ID of -1 returns null, so no filter is set; 42 gives "SubjectID = '42'".
		/// </summary>
		protected override string GetSelectStatment ()
		{
			string where = null;

			if (mSubjectID != -1) {
				where = "SubjectID = '" + mSubjectID.ToString () + "'";
			}
			return where;
		}

		public void Add (SubjectLocation inSubjectLocation)
		{
			List.Add (inSubjectLocation);
		}

		public void Remove (int inIndex)
		{
			// Any index outside 0 to Count-1 throws, including every index on an empty collection.
			if (inIndex > Count - 1 || inIndex < 0) {
				throw new IndexOutOfRangeException ("SubjectLocation does not exist");
			}
			List.RemoveAt (inIndex);
		}

		public SubjectLocation this [int index] {
			get {
				return List[index] as SubjectLocation;
			}
		}
	}
}

/*
 * Holds the scores of one subject from the "SubjectScores" table, filtering rows by the subject ID
 * given to the constructor.
 */
using System;

namespace SurveyToGo.Logic
{
	public class SubjectScores: SurveyObjectCollection
	{
		public static string sTableName = "SubjectScores";
		private int mSubjectID;

		public SubjectScores(int inSubjectID)
		{
			mSubjectID = inSubjectID;
		}

		#region SurveyObjectCollection overrides

		protected override string GetTableName()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new SubjectScore();
		}

		protected override string GetSelectStatment()
		{
			
			string lsSelect = null;
			// -1 means no subject, so no filter is built. Otherwise, for example, ID 12 gives
			// "SubjectID = '12'", with the value quoted.
			if (mSubjectID != -1)
			{
				lsSelect = "SubjectID = '" + mSubjectID.ToString() + "'";
			}

			return lsSelect;
		}
		#endregion


		#region Accessors
		// methods
		public void Add(SubjectScore inScore)
		{
			List.Add(inScore);
		}

		public void Remove(int inIndex)
		{
			// An out-of-range position raises IndexOutOfRangeException with this message before
			// the list is touched.
			if (inIndex > Count - 1 || inIndex < 0)
			{
				throw new IndexOutOfRangeException("SubjectScore does not exist");
			}
			List.RemoveAt(inIndex);
		}

		
		// accessors making it a strongly typed collection
		public SubjectScore this[int index]
		{
			get
			{
				return (SubjectScore)List[index];
			}
		}

		#endregion
	}
}

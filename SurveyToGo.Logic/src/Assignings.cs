/*
 * Collection of Assigning rows that gives SurveyObjectCollection the SurveyorsInstancesSubjects
 * table name and an Assigning factory, plus typed add, remove and indexer.
 */
using System;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
	public class Assignings : SurveyObjectCollection
	{
		#region class data
		private static string sTableName = "SurveyorsInstancesSubjects";
		#endregion

		protected override string GetTableName()
		{
			return sTableName;
		}

		#region Helper methods
		protected override SurveyObject CreateNewObject()
		{
			return new Assigning();
		}
		#endregion
		#region Member Handling
		#region Add
		public void Add(Assigning inAssigning)
		{
			List.Add(inAssigning);
		}
		#endregion
		#region Remove
		/// <summary>
		/// Rejects any index outside 0..Count-1 with IndexOutOfRangeException before removing.
		/// </summary>
		public void Remove(int index)
		{
			if ((index > this.Count - 1) || (index < 0)) 
			{
				throw new IndexOutOfRangeException("Assigning does not exist");
			}
			List.RemoveAt(index);
		}
		#endregion
		#region Indexer
		public Assigning this[int index]
		{
			get { return (Assigning)List[index]; }
		}
		#endregion
		#endregion
	}
}

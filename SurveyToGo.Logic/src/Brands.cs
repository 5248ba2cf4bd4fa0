/*
 * Collection of Brand rows that gives the base SurveyObjectCollection the Brands table name, a
 * Brand factory, an empty selection string and OrgID as the sort column.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
	public class Brands : SurveyObjectCollection
	{
		#region class data
		private static string sTableName = "Brands";
		#endregion

		protected override string GetTableName()
		{
			return sTableName;
		}

		#region Helper methods
		protected override SurveyObject CreateNewObject()
		{
			return new Brand();
		}
		/// <summary>
		/// Returns an empty string rather than a filter, unlike PCInstanceProps, which returns a
		/// filter or null.
		/// </summary>
		protected override string GetSelectStatment()
		{
			return string.Empty;
		}

		/// <summary>
		/// Sorts by OrgID whatever inTable holds.
		/// </summary>
		protected override string GetSortStatement(DataTable inTable)
		{
			return "OrgID";
		}

		#endregion
		#region Member Handling
		#region Add
		public void Add(Brand inBrand)
		{
			List.Add(inBrand);
		}
		#endregion
		#region Remove
		/// <summary>
		/// Throws IndexOutOfRangeException for an index outside 0..Count-1.
		/// </summary>
		public void Remove(int inIndex)
		{
			if ((inIndex > this.Count - 1) || (inIndex < 0)) 
			{
				throw new IndexOutOfRangeException("Brand does not exist");
			}
			List.RemoveAt(inIndex);
		}
		#endregion
		#region Indexer
		public Brand this[int index]
		{
			get { return (Brand)List[index]; }
		}
		#endregion
		#endregion

	}
}

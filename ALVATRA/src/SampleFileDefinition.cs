/*
 * Serializable settings of a sample file: whether the default file is used (true until set), a
 * hierarchy ID, an ID column name and per-level column definitions.
 */
using System;

namespace ALVATRA
{
	[Serializable]
	public class SampleFileDefinition
	{
		private bool mUsingDefaultFile = true;
		private int mHierarchyID = 0;
		private string mIDColName;
		private SampleFileHierarchyColDef[] mHierarchyColDefs;


		/// <summary>
		/// Returns -1 whatever the settings hold.
		/// </summary>
		public int GetStoreID()
		{
			return -1;
		}

		public bool UsingDefaultFile
		{
			get { return this.mUsingDefaultFile; }
			set { this.mUsingDefaultFile = value; }
		}

		public int HierarchyID
		{
			get { return this.mHierarchyID; }
			set { this.mHierarchyID = value; }
		}
		
		public string IDColName
		{
			get { return this.mIDColName; }
			set { this.mIDColName = value; }
		}

		public SampleFileHierarchyColDef[] HierarchyColDefs
		{
			get { return mHierarchyColDefs; }
			set { this.mHierarchyColDefs = value; }
		}



	}
}

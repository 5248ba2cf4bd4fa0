/*
 * Serializable mapping for one hierarchy level: the hierarchy item ID, 0 until set, and the names
 * of the sample file columns holding that level's ID and value.
 */
using System;

namespace ALVATRA
{
	[Serializable]
	public class SampleFileHierarchyColDef
	{
		private int mHierarchyItemID = 0;
		private string mIDColName;
		private string mValueColName;

		public int HierarchyItemID 
		{
			get { return this.mHierarchyItemID; }
			set { this.mHierarchyItemID = value; }
		}
		public string IDColName
		{
			get { return this.mIDColName; }
			set { this.mIDColName = value; }
		}

		public string ValueColName
		{
			get { return mValueColName; }
			set { this.mValueColName = value; }
		}

	}
}

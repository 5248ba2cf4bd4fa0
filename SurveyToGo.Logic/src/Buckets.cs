/*
 * Collection of Bucket rows for the InstanceBuckets table, with lookup by bucket ID and
 * index-checked removal.
 */
using System;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
	public class Buckets : SurveyObjectCollection
	{
		public static string sTableName = "InstanceBuckets";

		protected override string GetTableName()
		{
			return sTableName;
		}

		/// <summary>
		/// Scans in list order and stops at the first bucket whose BucketID equals inID, returning
		/// its index and the bucket. For example, IDs 7, 3, 3 with inID 3 give index 1. With no
		/// match it returns -1 and outBucket is null.
		/// </summary>
		public int FindByID(int inID, out Bucket outBucket)
		{
			int wRes = -1;
			outBucket = null;
			int wIndex = 0;
			foreach (Bucket b in List)
			{
				if (b.BucketID == inID)
				{
					wRes = wIndex;
					outBucket = b;
					break;
				}
				wIndex++;
			}
			return wRes;
		}

		#region Helper methods
		protected override SurveyObject CreateNewObject()
		{
			return new Bucket();
		}
		#endregion
		#region Member Handling
		#region Add
		public void Add(Bucket inBucket)
		{
			List.Add(inBucket);
		}
		#endregion
		#region Remove
		/// <summary>
		/// Throws IndexOutOfRangeException for an index outside 0..Count-1.
		/// </summary>
		public void Remove(int index)
		{
			if ((index > this.Count - 1) || (index < 0)) 
			{
				throw new IndexOutOfRangeException("Bucket does not exist");
			}
			List.RemoveAt(index);
		}
		#endregion
		#region Indexer
		public Bucket this[int index]
		{
			get { return (Bucket)List[index]; }
		}
		#endregion
		#endregion
	}
}

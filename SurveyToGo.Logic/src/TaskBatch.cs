/*
 * Holds a task batch record whose fourteen values map by index to table columns, with the order
 * set by sTypes and sNames. TaskBatches is the collection stored in the "TaskBatches" table and
 * sorted by OrgID.
 */
using System;

namespace SurveyToGo.Logic
{
	public class TaskBatch : SurveyObject
	{
		private int mBatchID = -1;
		private string mAssigner = String.Empty;
		private string mOrgID = String.Empty;
		private DateTime mCreationDate;
		/// <summary>
		/// Stored as int for the table column and exposed as eTaskBatchStatus.
		/// </summary>
		private int mStatus;
		private int mBehavior;
		private int mVersion;
		private string mName = String.Empty;
		private string mDescription = String.Empty;
		private DateTime mUpdateDate;
		/// <summary>
		/// Starts at DateTime.MaxValue, while the other dates start at default(DateTime).
		/// </summary>
		private DateTime mCompleteDate = DateTime.MaxValue;
		private int mFlags;
		private string mExtRefID = String.Empty;
		private int mLocationStoreID = -1;
		
		#region properties
		public int BatchID
		{
			get
			{
				return mBatchID;
			}
			set
			{
				mBatchID = value;
			}
		}

		public string Assigner
		{
			get
			{
				return mAssigner;
			}
			set
			{
				mAssigner = value;
			}
		}
		
		public string OrgID
		{
			get
			{
				return mOrgID;
			}
			set
			{
				mOrgID = value;
			}
		}
		
		public DateTime CreationDate
		{
			get
			{
				return mCreationDate;
			}
			set
			{
				mCreationDate = value;
			}
		}
		
		public eTaskBatchStatus Status
		{
			get
			{
				return (eTaskBatchStatus)mStatus;
			}
			set
			{
				mStatus = (int)value;
			}
		}
		
		public int Behavior
		{
			get
			{
				return mBehavior;
			}
			set
			{
				mBehavior = value;
			}
		}
		
		public int Version
		{
			get
			{
				return mVersion;
			}
			set
			{
				mVersion = value;
			}
		}
		
		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
		
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				mDescription = value;
			}
		}
		
		public DateTime UpdateDate
		{
			get
			{
				return mUpdateDate;
			}
			set
			{
				mUpdateDate = value;
			}
		}
		
		public DateTime CompleteDate
		{
			get
			{
				return mCompleteDate;
			}
			set
			{
				mCompleteDate = value;
			}
		}
		
		public int Flags
		{
			get
			{
				return mFlags;
			}
			set
			{
				mFlags = value;
			}
		}
		
		public string ExtRefID
		{
			get
			{
				return mExtRefID;
			}
			set
			{
				mExtRefID = value;
			}
		}

		public int LocationStoreID
		{
			get
			{
				return mLocationStoreID;
			}
			set
			{
				mLocationStoreID = value;
			}
		}
		#endregion

		#region construction and cloning
		public TaskBatch()
		{
		}

		/// <summary>
		/// Builds a new batch and copies the fields into it through the base CopyFields.
		/// </summary>
		public TaskBatch Clone()
		{
			TaskBatch lCopy = new TaskBatch();
			this.CopyFields(lCopy);
			return lCopy;
		}
		#endregion
		
		#region ColumnData
		internal override object GetColumnData(int inIdx)
		{
			object lReturnData = null;
			switch (inIdx)
			{
				case 0 :
					lReturnData = this.mBatchID;
					break;
				case 1 :
					lReturnData = this.mAssigner;
					break;
				case 2 :
					lReturnData = this.mOrgID;
					break;
				case 3 :
					lReturnData = this.mCreationDate;
					break;
				case 4 :
					lReturnData = this.mStatus;
					break;
				case 5 :
					lReturnData = this.mBehavior;
					break;
				case 6 :
					lReturnData = this.mVersion;
					break;
				case 7 :
					lReturnData = this.mName;
					break;
				case 8 :
					lReturnData = this.mDescription;
					break;
				case 9 :
					lReturnData = this.mUpdateDate;
					break;
				case 10 :
					lReturnData = this.mCompleteDate;
					break;
				case 11 :
					lReturnData = this.mFlags;
					break;
				case 12 :
					lReturnData = this.mExtRefID;
					break;
				case 13 :
					lReturnData = this.mLocationStoreID;
					break;
			}

			return lReturnData;
		}

		/// <summary>
		/// Columns 0–11 are cast directly, so a value of the wrong type or DBNull throws
		/// InvalidCastException. Columns 12 and 13 skip values of the wrong type. The method
		/// returns true for any index, and an index outside 0–13 changes nothing.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool lWorked = true;
			switch (inIdx)
			{
				case 0 :
					this.mBatchID = (int)inData;
					break;
				case 1 :
					this.mAssigner = (string)inData;
					break;
				case 2 :
					this.mOrgID = (string)inData;
					break;
				case 3 :
					this.mCreationDate = (DateTime)inData;
					break;
				case 4 :
					this.mStatus = (int)inData;
					break;
				case 5 :
					this.mBehavior = (int)inData;
					break;
				case 6 :
					this.mVersion = (int)inData;
					break;
				case 7 :
					this.mName = (string)inData;
					break;
				case 8 :
					this.mDescription = (string)inData;
					break;
				case 9 :
					this.mUpdateDate = (DateTime)inData;
					break;
				case 10 :
					this.mCompleteDate = (DateTime)inData;
					break;
				case 11 :
					this.mFlags = (int)inData;
					break;
				case 12 :
					// A DBNull value here leaves ExtRefID as it was, empty by default.
					if (inData is string)
					{
						this.mExtRefID = (string)inData;
					}
					break;
				case 13 :
					// A DBNull value leaves LocationStoreID as it was, -1 by default.
					if (inData is int)
					{
						this.mLocationStoreID = (int)inData;
					}
					break;
			}

			return lWorked;
		}

		internal override int GetNumOfCols()
		{
			// 14 columns, taken from sNames.
			return sNames.Length;
		}

		internal override string GetColumnName(int inIdx)
		{
			return sNames[inIdx];
		}

		internal override Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];
		}
		#endregion

		#region static stuff
		/// <summary>
		/// Entry i gives the type for switch case i.
		/// </summary>
		private static Type[] sTypes = new Type[] {
                                         typeof(int), // BatchID
                                         typeof(string), // Assigner
                                         typeof(string), // OrgID
                                         typeof(DateTime), // CreationDate
                                         typeof(int), // Status
                                         typeof(int), // Behavior
                                         typeof(int), // Version
                                         typeof(string), // Name
                                         typeof(string), // Description
					                     typeof(DateTime), // UpdateDate
					                     typeof(DateTime), // CompleteDate
					                     typeof(int), // Flags
										 typeof(string), // ExtRefID
					                     typeof(int) // LocationStoreID
                                         };

		private static string[] sNames = new string[] {
                                           "BatchID", 
                                           "Assigner", 
                                           "OrgID", 
                                           "CreationDate", 
                                           "Status", 
                                           "Behavior", 
                                           "Version", 
                                           "Name", 
                                           "Description", 
											"UpdateDate", 
											"CompleteDate", 
											"Flags",
											"ExtRefID",
											"LocationStoreID"
										   };
		#endregion
	}

	public class TaskBatches : SurveyObjectCollection
	{
		public static string sTableName = "TaskBatches";

		#region overrides
		protected override string GetTableName()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new TaskBatch();
		}
		
		/// <summary>
		/// Always sorts by OrgID, whatever the table.
		/// </summary>
		protected override string GetSortStatement(System.Data.DataTable inTable)
		{
			return "OrgID";
		}
		#endregion
		
		#region collection support
		public void Add(TaskBatch inTask)
		{
			this.List.Add(inTask);
		}

		/// <summary>
		/// Indexes outside 0..Count-1 raise IndexOutOfRangeException before anything is removed.
		/// </summary>
		public void Remove(int inIndex)
		{
			// Check to see if there is a task at the supplied index.
			if (inIndex > this.Count - 1 || inIndex < 0)
			{
				throw new IndexOutOfRangeException("TaskBatch does not exist");
			}
			else
			{
				this.List.RemoveAt(inIndex);
			}
		}

		public TaskBatch this[int index]
		{
			get
			{
				return (TaskBatch)this.List[index];
			}
		}
		#endregion
	}
}

/*
 * Collection of PCInstanceProp rows for the PCInstanceProps table, optionally scoped to one
 * instance ID given at construction. That ID drives both the selection filter handed to the base
 * collection and the InstanceID that AddNew stamps on new rows.
 */
using System;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
	/// //SMO CopyVersion=None
	public class PCInstanceProps : SurveyObjectCollection
	{
		/// <summary>
		/// -1 means no instance was given, which is what the parameterless constructor leaves.
		/// </summary>
		private decimal mInstanceID = -1;

		#region Construction
		public PCInstanceProps(decimal inInstanceID)
		{
			mInstanceID = inInstanceID;
		}

		public PCInstanceProps()
		{
		}
		#endregion

		protected override string GetTableName()
		{
			return sTableName;
		}

		#region Find
		/// <summary>
		/// Returns the first row whose InstanceID equals inID, or null if none does.
		/// </summary>
		public PCInstanceProp FindByInstanceID(decimal inID)
		{
			PCInstanceProp wPCProp = null;
			foreach (PCInstanceProp p in this.List)
				if (p.InstanceID == inID)
				{
					wPCProp = p;
					break;
				}
			return wPCProp;
		}
		#endregion

		#region Member Handling
		#region Indexer
		public PCInstanceProp this[int index]
		{
			get { return (PCInstanceProp)List[index]; }
		}
		#endregion
		#region Add
		public void Add(PCInstanceProp inPCProp)
		{
			List.Add(inPCProp);
		}
		#endregion
		#region Create
		/// <summary>
		/// Creates a row stamped with this collection's instance ID and adds it to the list. With
		/// the parameterless constructor that ID is -1.
		/// </summary>
		public PCInstanceProp AddNew()
		{
			PCInstanceProp wPCProp = new PCInstanceProp();
			wPCProp.InstanceID = this.mInstanceID;
			this.Add(wPCProp);
			return wPCProp;
		}
		#endregion
		#region Remove
		public void Remove(int inIndex)
		{
			if ((inIndex > this.Count - 1) || (inIndex < 0)) 
			{
				throw new IndexOutOfRangeException("PCInstanceProp does not exist");
			}
			List.RemoveAt(inIndex);
		}

		#endregion
		#endregion

		#region Helper methods
		protected override SurveyObject CreateNewObject()
		{
			return new PCInstanceProp();
		}

		/// <summary>
		/// Returns null, meaning no filter, when the collection is unscoped. Otherwise instance 42,
		/// for example, gives "InstanceID = 42".
		/// </summary>
		protected override string GetSelectStatment()
		{
			if (this.mInstanceID == -1)
				return null;
			return string.Format("InstanceID = {0}", this.mInstanceID);
		}
		#endregion
		#region class data
		private static string sTableName = "PCInstanceProps";
		#endregion
	}
}

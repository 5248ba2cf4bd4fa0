/*
 * Holds the notification settings of one instance, loaded from the NotifyInfos table by
 * InstanceID. Objects are added either as given or as new objects stamped with that ID.
 */
using System;

namespace SurveyToGo.Logic
{
	/// <summary>
	/// Collection of NotifyInfo objects of an instance.
	/// </summary>
	public class NotifyInfos : SurveyObjectCollection
	{
		private static string sTableName = "NotifyInfos";
		private decimal mInstanceID = -1;

		public NotifyInfos(decimal inInstanceID)
		{
			mInstanceID = inInstanceID;
		}

		public NotifyInfos()
		{
		}

		protected override string GetTableName()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new NotifyInfo();
		}

		protected override String GetSelectStatment()
		{
			// With the parameterless constructor the ID stays -1, so loading selects rows whose
			// InstanceID is -1.
			return String.Format("InstanceID = {0}",mInstanceID);
		}

		#region Members
		
		/// <summary>
		/// Adds the object as is, without setting its InstanceID, unlike AddNew.
		/// </summary>
		public void Add(NotifyInfo inNotifyInfo)
		{
			List.Add(inNotifyInfo);
		}

		public NotifyInfo AddNew()
		{
			NotifyInfo lInfo = new NotifyInfo();
			lInfo.InstanceID = mInstanceID;
			this.Add(lInfo);
			return lInfo;
		}

		public void Remove(int inIndex)
		{
			if(inIndex > Count - 1 || inIndex < 0)
			{
				throw new IndexOutOfRangeException("NotifyInfo does not exist");
			}
			
			List.RemoveAt(inIndex);
		}

		
		public NotifyInfo this[int index]
		{
			get
			{
				return (NotifyInfo)List[index];
			}
		}

		#endregion


	}
}

using System;
using System.Collections.Generic;

using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// The access list of one survey on the server (through the Security service): which groups
	/// and users have which rights. Changes are kept here until CommitChanges.
	/// </summary>
	public class AccessRights
	{
		// The rights a group or user added to the list starts with.
		private const int kNewEntryAccess = 1 << (int)eAccessIndices.Read;

		private Guid mSurveyID = Guid.Empty;
		private List<AccessGroup> mGroups = new List<AccessGroup>();

		public Guid SurveyID
		{
			get { return mSurveyID; }
			set { mSurveyID = value; }
		}

		public List<AccessGroup> Groups
		{
			get { return mGroups; }
		}

		/// <summary>
		/// Reloads the list from the server, dropping uncommitted changes. A survey that has not
		/// been saved (empty ID) has no list.
		/// </summary>
		public void Init()
		{
			mGroups.Clear();
			if (mSurveyID == Guid.Empty)
				return;

			AccessRecord[] records = Security.Service.GetItemAccess(mSurveyID);
			if (records == null)
				ThrowServiceError("Could not retrieve the access list");

			foreach (AccessRecord record in records)
				mGroups.Add(new AccessGroup(this, record.GroupID, record.GroupName, record.IsUser, record.AccessType, record.AccessType));
		}

		internal bool Contains(string inID, bool inIsUser)
		{
			return mGroups.Exists(delegate(AccessGroup inGroup) { return inGroup.IsUser == inIsUser && string.Equals(inGroup.ID, inID, StringComparison.OrdinalIgnoreCase); });
		}

		internal void Add(string inID, string inName, bool inIsUser)
		{
			if (!Contains(inID, inIsUser))
				mGroups.Add(new AccessGroup(this, inID, inName, inIsUser, -1, kNewEntryAccess));
		}

		/// <summary>
		/// Stores the list on the server: every group or user with its rights, one left with none
		/// sent with no access, the server's mark for an entry to remove.
		/// </summary>
		public void CommitChanges()
		{
			List<AccessRecord> records = new List<AccessRecord>();
			foreach (AccessGroup group in mGroups)
				records.Add(group.ToRecord(mSurveyID));

			if (!Security.Service.SetItemAccessGroups(mSurveyID, records.ToArray()))
				ThrowServiceError("Could not store the access list");

			mGroups.RemoveAll(delegate(AccessGroup inGroup) { return inGroup.Access == 0; });
			foreach (AccessGroup group in mGroups)
				group.Committed();
		}

		internal static void ThrowServiceError(string inMessage)
		{
			AuthInfoHeader header = Security.AuthInfoHeader;
			if (header != null && header.NotAuthorized)
				throw new AuthFailedException("You are not authorized to change the access to this survey");
			else if (header != null && header.NotLoggedin)
				throw new NotLoggedinException(header.ErrorMessage);
			else
				throw new Exception(inMessage + (header != null && !string.IsNullOrEmpty(header.ErrorMessage) ? "\n" + header.ErrorMessage : string.Empty));
		}
	}
}

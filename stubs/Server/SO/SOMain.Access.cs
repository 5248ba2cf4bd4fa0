// Stand-in for the remote SO server: what a user or group of the organisation may see: the values of
// a project's custom fields open to it, and the hierarchy items it belongs to; and the notify groups
// that each item (key) of a project's hierarchy tells.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using SOServices.Services.SOMain;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kFieldAccess = "FieldAccess";
		private const string kUserHierarchy = "UserHierarchy";
		private const string kHierarchyNotify = "HierarchyNotify";

		/// <summary>The custom fields of a project open to a user or group are kept under the project's part "project/user or group".</summary>
		private static string FieldAccessParent(Guid inProjectID, string inGroupID)
		{
			return inProjectID + "/" + inGroupID;
		}

		/// <summary>Opens custom fields of projects to a user or group (adds to, or changes, what it had).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool AddUserAccessToFields(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				foreach (CustomFieldNameValueWire field in inCustomFieldValues ?? new CustomFieldNameValueWire[0])
				{
					if (!SOStore.Exists(connection, kProject, account.OrgID, field.ProjectID))
						return NoProject;
					string parent = FieldAccessParent(field.ProjectID, inGroupId);
					SOStore.Put(connection, kFieldAccess, account.OrgID, parent + "/" + field.FieldName, parent, null, field);
				}
				return null;
			});
		}

		/// <summary>Replaces what custom fields of every project are open to a user or group.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetUserAccessToFields(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, out string outErrors)
		{
			return RemoveAccessToFields(null, inGroupId, out outErrors) && AddUserAccessToFields(inGroupId, inCustomFieldValues, out outErrors);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool RemoveAccessToAllFields(Guid inProjectId, string inGroupId, out string outErrors)
		{
			return RemoveAccessToFields(inProjectId, inGroupId, out outErrors);
		}

		/// <summary>Closes the custom fields of a project (of every project when inProjectID is null) to a user or group.</summary>
		private bool RemoveAccessToFields(Guid? inProjectID, string inGroupID, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				foreach (SOProjectWire project in SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, null))
					if (inProjectID == null || inProjectID == project.ID)
						SOStore.DeleteChildren(connection, kFieldAccess, account.OrgID, FieldAccessParent(project.ID, inGroupID));
				return null;
			});
		}

		/// <summary>The custom fields of the project open to a user or group.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public CustomFieldNameValueWire[] GetCustomFieldsByUser(Guid inProjectId, string inGroupId, out string outErrors)
		{
			CustomFieldNameValueWire[] fields = null;
			Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectId))
					return NoProject;
				fields = SOStore.List<CustomFieldNameValueWire>(connection, kFieldAccess, account.OrgID, FieldAccessParent(inProjectId, inGroupId)).ToArray();
				return null;
			});
			return fields;
		}

		/// <summary>Stores where in a hierarchy a user or group of the organisation is (replaces what it had for that hierarchy).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsUserHierarchy(UserHierarchyWire inUserHierarchy, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				if (inUserHierarchy == null || !SOStore.Exists(connection, kHierarchy, account.OrgID, inUserHierarchy.HierarchyId))
					return NoHierarchy;
				string error = NoMember(connection, account.OrgID, inUserHierarchy.UserID, inUserHierarchy.IsGroup);
				if (error != null)
					return error;
				SOStore.Put(connection, kUserHierarchy, account.OrgID, inUserHierarchy.UserID + "/" + inUserHierarchy.IsGroup + "/" + inUserHierarchy.HierarchyId,
					inUserHierarchy.UserID, null, inUserHierarchy);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetUserHierarchy(string inUserID, bool inIsGroup, out UserHierarchyWire[] outUserHierarchies, out string outErrors)
		{
			UserHierarchyWire[] hierarchies = null;
			bool ok = Do(out outErrors, (account, connection) =>
			{
				hierarchies = SOStore.List<UserHierarchyWire>(connection, kUserHierarchy, account.OrgID, inUserID).FindAll(hierarchy => hierarchy.IsGroup == inIsGroup).ToArray();
				return null;
			});
			outUserHierarchies = hierarchies;
			return ok;
		}

		/// <summary>The pairs of a project's hierarchy are kept under the project's part "project/hierarchy".</summary>
		private static string HierarchyNotifyParent(Guid inProjectID, int inHierarchyID)
		{
			return inProjectID + "/" + inHierarchyID;
		}

		/// <summary>The (hierarchy key, notify group ID) pairs of a project's hierarchy.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectHierarchyNotifyGroups(Guid inProjectID, int hierarchyId, out StringIntPair[] outHierarchyKey2NotifyGroup, out string outErrorMessage)
		{
			StringIntPair[] pairs = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				pairs = SOStore.List<StringIntPair>(connection, kHierarchyNotify, account.OrgID, HierarchyNotifyParent(inProjectID, hierarchyId)).ToArray();
				return null;
			});
			outHierarchyKey2NotifyGroup = pairs;
			return ok;
		}

		/// <summary>Adds (hierarchy key, notify group ID) pairs to a project's hierarchy.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateHierarchyNotifyGroup(Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (StringIntPair pair in inHierarchyKey2NotifyGroup ?? new StringIntPair[0])
				{
					if (!SOStore.Exists(connection, kNotifyGroup, account.OrgID, pair.Value))
						return "No such notify group.";
					SOStore.Put(connection, kHierarchyNotify, account.OrgID, HierarchyNotifyParent(inProjectID, hierarchyId) + "/" + pair.Value + "/" + pair.Key, HierarchyNotifyParent(inProjectID, hierarchyId), null, pair);
				}
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool RemoveProjectHierarchyGroup(Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (StringIntPair pair in inHierarchyKey2NotifyGroup ?? new StringIntPair[0])
					SOStore.Delete(connection, kHierarchyNotify, account.OrgID, HierarchyNotifyParent(inProjectID, hierarchyId) + "/" + pair.Value + "/" + pair.Key);
				return null;
			});
		}
	}
}

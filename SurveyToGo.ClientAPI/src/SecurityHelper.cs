/*
 * Static helpers that read and change access rights on a database item through the provider's
 * security service. Reads return the service's integer rights cast to eSTGAccessType. Writes build
 * AccessRecord rows from a user, a group or an access entry list.
 */
using System;
using SurveyToGo.WebServices.Services.Security;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientAPI
{
	internal class SecurityHelper
	{
		#region Security Calls
		//
		// These methods deal with Web Service calls, that change the User/Group
		// security level for a given Database item
		//
		public static eSTGAccessType GetEffectiveUserAccess( APIProvider inProvider, IACObject inObject, IUser inUser )
		{
			// The last argument false asks for a user's rights; GetGroupAccess passes true with a
			// group ID.
			int rights = inProvider.SecurityService.GetItemSecurityRights( inUser.ID, inObject.ID, false );
			return (eSTGAccessType) rights;
		}

		public static eSTGAccessType GetGroupAccess( APIProvider inProvider, IACObject inObject, IGroup inGroup )
		{
			int rights = inProvider.SecurityService.GetItemSecurityRights( inGroup.ID, inObject.ID, true );
			return (eSTGAccessType) rights;
		}

		public static IAccessEntryList CreateList( IACObject inObject, BaseObject inBase )
		{
			return new AccessEntryListImpl(inObject, inBase);
		}

		public static bool SetList( APIProvider inProvider, IACObject inObject, IAccessEntryList inList )
		{
			IAccessEntry[] entries = inList.ToArray();
			AccessRecord[] recList = new AccessRecord[ entries.Length ];

			int idx = 0;
			AccessEntryImpl impl;
			foreach( IAccessEntry entry in entries )
			{
				// Every entry must be an AccessEntryImpl; any other implementation throws
				// InvalidCastException before the service is called, and all records go to the
				// service in one call.
				impl = (AccessEntryImpl) entry;
				recList[idx++] = impl.Record;
			}

			return inProvider.SecurityService.SetItemAccessGroups(inObject.ID, recList);
		}

		public static bool CopyFrom( IACObject inSrc, IACObject inTrg )
		{
			bool result = false;
			try
			{
				// Entries are added to the target one at a time; any exception is swallowed and
				// yields false, and entries already added stay in place.
				IAccessList access = inSrc.GetAccessList();
				foreach( IAccessEntry entry in access )
				{
					if(entry.IsUser)
					{
						inTrg.AddEntry(entry.User, entry.AccessType);
					}
					else
					{
						inTrg.AddEntry(entry.Group, entry.AccessType);
					}
				}

				result = true;
			}
			catch
			{
			}

			return result;
		}

		#endregion

		#region Add Entry methods

		public static void AddEntry( APIProvider inProvider, UserImpl inUser, Guid inItemID, eSTGAccessType inAccess )
		{
			AccessRecord rec = new AccessRecord();

			rec.AccessType	= (ushort) inAccess;
			// The user's ID goes into GroupID; IsUser set to true marks the record as a user entry
			// rather than a group entry.
			rec.GroupID		= inUser.ID;
			rec.GroupName	= inUser.Name;
			rec.IsUser		= true;
			rec.ItemID		= inItemID;
			rec.OrgID		= inUser.OrgID;

			inProvider.SecurityService.SetItemAccess( rec );
		}

		public static void AddEntry( APIProvider inProvider, GroupImpl inGroup, Guid inItemID, eSTGAccessType inAccess )
		{
			AccessRecord rec = new AccessRecord();

			rec.AccessType	= (ushort) inAccess;
			rec.GroupID		= inGroup.ID;
			rec.GroupName	= inGroup.Name;
			// The same record shape as the user overload, with IsUser false.
			rec.IsUser		= false;
			rec.ItemID		= inItemID;
			rec.OrgID		= inGroup.OrgID;

			inProvider.SecurityService.SetItemAccess( rec );
		}

		public static bool TakeOverAccess( APIProvider inProvider, Guid inItemID)
		{
			// Forwards the item ID and returns the service's answer unchanged.
			return inProvider.SecurityService.TakeOverAccess(inItemID);
		}

		#endregion


	}

}

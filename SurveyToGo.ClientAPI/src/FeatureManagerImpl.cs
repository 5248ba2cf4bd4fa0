/*
 * Answers whether a numbered feature is enabled, using one feature list fetched from the DBMain
 * service and then cached. The first query triggers Refresh, which sorts each entry into a
 * per-external-reference table, an organisation table or a server table. Refresh also builds a
 * table that ORs each feature across all entries. IsFeatureEnabled checks the external-reference
 * table first and falls back to the organisation table, then the server table, while
 * IsFeatureEnabledAny reads the ORed table; mExtRefData doubles as the loaded flag.
 */
using System.Data;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.WebServices.Services.Assigner;
using System.Collections.Generic;

namespace SurveyToGo.ClientAPI 
{
	internal class FeatureManagerImpl : BaseObject, IFeatureManager
	{
		Dictionary<int,bool> mAnyData;
		Dictionary<string,Dictionary<int,bool> > mExtRefData;
		Dictionary<int,bool> mOrgData;
		Dictionary<int,bool> mServerData;
		FeatureItemWire[] mFeatures;
		public FeatureManagerImpl(BaseObject inObj) : base(inObj)
		{
		}
		/// <summary>
		/// Calls the service directly on every call and bypasses the cached tables.
		/// </summary>
		public FeatureItemWire[] GetOrgFeatures(string inOrgID)
		{
			return Provider.DBMainService.GetOrgFeatures( inOrgID );
		}
		/// <summary>
		/// Returns false and leaves mExtRefData null when the service returns null or anything
		/// throws, including Dictionary.Add on a FeatureID repeated within one table, so the next
		/// query tries again.
		/// </summary>
		private bool Refresh()
		{
			bool retValue = false;
			try
			{
				mExtRefData = null;
				mOrgData = null;
				mServerData = null;

				mFeatures = Provider.DBMainService.GetFeatures(string.Empty);
				if(mFeatures != null)
				{
					mExtRefData = new Dictionary<string,Dictionary<int,bool> >();
					mOrgData = new Dictionary<int,bool>();
					mServerData = new Dictionary<int,bool>();
					mAnyData = new Dictionary<int,bool>();

					Dictionary<int,bool> secData;
					foreach(FeatureItemWire item in mFeatures)
					{
						// An entry with an external reference goes to that reference's table; only
						// entries without one are sorted by OrgID, and entries with neither are
						// server-wide.
						if(item.ExtRefNum != string.Empty)
						{
							if(mExtRefData.TryGetValue(item.ExtRefNum, out secData) == false)
							{
								secData = new Dictionary<int,bool>();
								mExtRefData.Add( item.ExtRefNum, secData );
							}
							secData.Add(item.FeatureID, item.Accessible );
						}
						else if(item.OrgID != string.Empty)
						{
							mOrgData.Add( item.FeatureID, item.Accessible );
						}
						else
						{
							mServerData.Add( item.FeatureID, item.Accessible );
						}
						// Update global
						if(!mAnyData.ContainsKey(item.FeatureID))
						{
							// Example: feature 4 listed false for one organisation and true under
							// an external reference ends with mAnyData[4] true, whatever order the
							// entries arrive in.
							mAnyData.Add( item.FeatureID, item.Accessible );
						}
						else
						{
							// Rule is, if in ANY org it's true, it is true
							if(item.Accessible)
							{
								mAnyData[item.FeatureID] = true;
							}
						}
					}
					retValue = true;
				}
			}
			catch
			{
				mExtRefData = null;
			}
			return retValue;
		}
		/// <summary>
		/// A null mExtRefData means nothing is loaded yet, so the service is called until one
		/// refresh succeeds; after that the cache is kept for the life of this object.
		/// </summary>
		private bool DoRefresh()
		{
			bool retValue = false;
			if(mExtRefData == null)
			{
				retValue = Refresh();
			}
			else
			{
				retValue = true;
			}
			return retValue;
		}
		/// <summary>
		/// The organisation setting wins over the server setting, and a feature found in neither
		/// table is false.
		/// </summary>
		private bool IsFeatureEnabledGlobaly(int inFeature)
		{
			bool retValue = false;
			if(DoRefresh())
			{
				if(!mOrgData.TryGetValue(inFeature, out retValue))
				{
					if(!mServerData.TryGetValue(inFeature, out retValue))
					{
						retValue = false;
					}
				}
			}
			return retValue;
		}
		#region IFeatureManager Members

		/// <summary>
		/// inExtRefNum must not be null, because Dictionary.TryGetValue throws on a null key.
		/// Example: if reference "X" lists feature 3 as false and the organisation lists it as
		/// true, the result is false; for an unknown reference, or a feature that the reference
		/// does not list, the organisation and server tables decide.
		/// </summary>
		public bool IsFeatureEnabled(string inExtRefNum, int inFeature)
		{
			bool retValue = false;
			if(DoRefresh())
			{
				Dictionary<int,bool> secData;
				bool globalCheck = true;
				if(mExtRefData.TryGetValue(inExtRefNum, out secData))
				{
					if(secData.TryGetValue(inFeature, out retValue))
					{
						globalCheck = false;
					}
				}
				if(globalCheck)
				{
					retValue = IsFeatureEnabledGlobaly(inFeature);
				}
			}
			return retValue;
		}

		/// <summary>
		/// A feature missing from every entry, or a failed refresh, gives false.
		/// </summary>
		public bool IsFeatureEnabledAny(int inFeature)
		{
			bool retValue = false;
			if(DoRefresh())
			{
				if(mAnyData.ContainsKey(inFeature))
				{
					retValue = mAnyData[inFeature];
				}
			}
			return retValue;
		}

		#endregion
	}

}

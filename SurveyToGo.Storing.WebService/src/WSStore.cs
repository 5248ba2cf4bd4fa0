/*
 * Exposes a web-service-backed survey store as the root folder of a folder tree. WSStore looks up
 * surveys, items and folders through WebService and wraps the returned DataSets or wire objects in
 * WSStoreSurvey and WSStoreItem instances that point back to this store. When a lookup yields null
 * or an empty ID, AuthInfoHeader is checked so the caller gets an authorization, login or generic
 * exception. Searches start from CreateSurveySearchFilter: SurveySearchFilterImpl records each
 * criterion in a wire object plus a mask bit, and FindSurveys sends that wire to the service.
 */
using System;
using System.Data;
using SurveyToGo.WebServices.Services;
using DBMain = SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.Logic;

namespace SurveyToGo.Storing.WebService
{
	/// <summary>
	/// Root of the folder tree and entry point of the store; as the root it refuses Move and
	/// Delete.
	/// </summary>
	public class WSStore : WSStoreFolder, ISurveyStore, ISurveyStoreFolder
	{
		/// <summary>
		/// Passing null as the parent makes this folder the root, and setting mStore to itself lets
		/// items created here, as in GetItemByID, refer back to this store.
		/// </summary>
		public WSStore(WebServices.DBMain inDBMain, WebServices.Assigner inAssigner) : base(null)
		{
			mStore = this;
		}


		#region ISurveyStore Members
		/// <summary>
		/// Reads and writes WebService.Url directly, so setting it redirects every later service
		/// call made by this store.
		/// </summary>
		public string StoringPath
		{
			get	
			{
				return WebService.Url;
			}
			set	
			{
				WebService.Url = value;
			}
		}

		public ISurveyStoreSurvey GetSurveyByInstanceID(decimal inInstanceID)
		{
			// The service reports an unknown instance with Guid.Empty rather than null.
			Guid surveyID = WebService.GetSurveyIdByInstanceID(inInstanceID);

			if (surveyID != Guid.Empty)
			{
				return GetSurveyByID(surveyID, false, inInstanceID);
			}
			else
			{
				// The auth header left by the failed call decides the exception type:
				// authorization failure first, then not logged in, else a generic error.
				if (AuthInfoHeader.NotAuthorized)
				{
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if (AuthInfoHeader.NotLoggedin)
				{
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to get survey ID by instance ID");
				}
				
			}
		}

		/// <summary>
		/// Throws only when the DataSet itself is null; if the service answers but the SurveyInfo
		/// table lacks exactly one row, or the index does not hold exactly one survey, it returns
		/// null.
		/// </summary>
		protected ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID, bool inIncludeDeleted, decimal inInstanceID)
		{
			ISurveyStoreSurvey storeSurvey = null;

			DataSet ds = WebService.GetSurveyInfoRow(inSurveyID);

			if (ds != null)
			{
				DataTable SurveyInfo = ds.Tables[DBMain.eTableNames.SurveyInfo.ToString()];

				if (SurveyInfo.Rows.Count == 1)
				{
					SurveyIndex index = SurveyIndex.CreateFromDataSet(ds);
		
					if (index.Count == 1)
					{
						// The results count is updated only when the SurveyInst column exists; the
						// casts expect a Guid and two ints in row 0, so a DBNull there raises
						// InvalidCastException.
						if (SurveyInfo.Columns.Contains(DBMain.eColumnNames.SurveyInst.ToString()))
							index.UpdateResultsCount((Guid)SurveyInfo.Rows[0][DBMain.eColumnNames.SurveyID.ToString()], (int)SurveyInfo.Rows[0][DBMain.eColumnNames.SurveyVers.ToString()], (int)SurveyInfo.Rows[0][DBMain.eColumnNames.SurveyInst.ToString()]);

						// Wraps the single index entry; this store is passed both as store and as
						// folder.
						storeSurvey = new WSStoreSurvey(index[0], null, this, this);
					}
				}
			}
			else
			{
				if (AuthInfoHeader.NotAuthorized)
				{
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if (AuthInfoHeader.NotLoggedin)
				{
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to get survey by ID");
				}	
			}

			return storeSurvey;
		}

		public ISurveyStoreFolder CreateCopy(string inSrcName, string inDestName)
		{
			WSStoreFolder requestedFolder = null;
			WSStoreFolder srcFolder = null;

			// The loop has no break, so if several folders share the source name the last one
			// found wins.
			foreach(WSStoreFolder f in mFolders)
			{
				if ( f.Name == inSrcName)
					srcFolder = f;
			}

			if(srcFolder != null)
			{
				// Returns null when no folder has the source name or CreateNewFolder gives null;
				// surveys are copied only into a folder that was actually created.
				requestedFolder = (WSStoreFolder)CreateNewFolder(inDestName);
				
				if(requestedFolder != null)
					srcFolder.CopySurveys(requestedFolder);
			}

			return requestedFolder;
		}

		public ISurveyStoreItem GetItemByID(Guid inItemID)
		{
			WSStoreItem storeItem = null;

			// An empty input ID is treated as an error and throws, while a null reply from the
			// service for a real ID just returns null.
			if (inItemID != Guid.Empty)
			{
				DBMain.FolderItemWire folderItemWire = WebService.GetItemById(inItemID);

				if (folderItemWire != null)
				{
					storeItem = new WSStoreItem(mStore, folderItemWire, null, this);
				}
			}
			else
			{
				if (AuthInfoHeader.NotAuthorized)
				{
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if (AuthInfoHeader.NotLoggedin)
				{
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to get survey ID by instance ID");
				}

			}

			return storeItem;
		}

		public ISurveyStoreSurvey[] FindSurveys(ISurveySearchFilter inFilter)
		{
			ISurveyStoreSurvey[] result = new ISurveyStoreSurvey[0];

			// Only SurveySearchFilterImpl carries a wire; a filter of any other type is sent as
			// null.
			DBMain.SurveyFilterWire wire = (inFilter is SurveySearchFilterImpl) ? ((SurveySearchFilterImpl) inFilter).Wire : null;

			DataSet ds = WebService.FindSurveys(wire);

			int i = 0;
			
			if (ds != null)
			{
				DataTable SurveyInfo = ds.Tables[DBMain.eTableNames.SurveyInfo.ToString()];

				// With zero rows the result stays the empty array created above, never null.
				if (SurveyInfo.Rows.Count > 0)
				{
					// The array is sized by table rows, so the index built from the same DataSet
					// must yield no more surveys than there are rows, or result[i++] runs past the
					// end.
					result = new ISurveyStoreSurvey[SurveyInfo.Rows.Count];

					SurveyIndex index = SurveyIndex.CreateFromDataSet(ds);
					
					// Each survey row gets its results count from the table row at the same
					// position, so every survey is updated with its own ID, version and instance.
					foreach (SurveyInfoRow row in index)
					{
						if (SurveyInfo.Columns.Contains(DBMain.eColumnNames.SurveyInst.ToString()))
							index.UpdateResultsCount((Guid)SurveyInfo.Rows[i][DBMain.eColumnNames.SurveyID.ToString()], (int)SurveyInfo.Rows[i][DBMain.eColumnNames.SurveyVers.ToString()], (int)SurveyInfo.Rows[i][DBMain.eColumnNames.SurveyInst.ToString()]);

					    result[i++] = new WSStoreSurvey(row, null, this, this);	
					}
				}
			}
			else
			{
				if (AuthInfoHeader.NotAuthorized)
				{
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if (AuthInfoHeader.NotLoggedin)
				{
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to find surveys");
				}	
			}

			return result;
		}
		
		public ISurveyStoreItem[] FindItems(IFolderItemsSearchFilter inFilter)
		{
			ISurveyStoreItem[] result = new ISurveyStoreItem[0];

			DBMain.FolderItemsFilterWire wire = (inFilter is FolderItemsFilterImpl) ? ((FolderItemsFilterImpl) inFilter).Wire : null;

			DataSet ds = WebService.FindItems(wire);

			// i is both the next result slot and, in FindSurveys, the table row paired with the
			// current survey.
			int i = 0;
			
			
			if (ds != null)
			{
				DataTable ItemsDT = ds.Tables[DBMain.eTableNames.FolderItems.ToString()];

				if (ItemsDT.Rows.Count > 0)
				{
					result = new ISurveyStoreItem[ItemsDT.Rows.Count];

					DBMain.FolderItemWire flItemWire = null;

					foreach (DataRow row in ItemsDT.Rows)
					{
						// A fresh wire is built for each row; every cast needs a non-null value in
						// that column, or it throws.
						flItemWire = new DBMain.FolderItemWire();

						flItemWire.FolderID = (int)row[DBMain.eColumnNames.FolderID.ToString()];
						flItemWire.ItemID = (Guid)row[DBMain.eColumnNames.ItemID.ToString()];
						flItemWire.ItemType = (int)row[DBMain.eColumnNames.ItemType.ToString()];
						flItemWire.ExternalType = (int)row[DBMain.eColumnNames.ExternalType.ToString()];
						flItemWire.ExternalSystem = (int)row[DBMain.eColumnNames.ExternalSys.ToString()];
						flItemWire.OrgID = (string)row[DBMain.eColumnNames.OrgID.ToString()];

						// Results keep the order of the FolderItems rows.
						result[i++] = new WSStoreItem(this, flItemWire, this, this);	
					}
				}
			}
			else
			{
				if (AuthInfoHeader.NotAuthorized)
				{
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if (AuthInfoHeader.NotLoggedin)
				{
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to find items");
				}	
			}

			return result;
		}
		

		/// <summary>
		/// Use this filter with FindSurveys, since only this type hands its wire to the service.
		/// </summary>
		public ISurveySearchFilter CreateSurveySearchFilter()
		{
			return new SurveySearchFilterImpl();
		}

		public IFolderItemsSearchFilter CreateItemSearchFilter()
		{
			return new FolderItemsFilterImpl();
		}

		public ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID)
		{
			return GetSurveyByID(inSurveyID, false);
		}

		public ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID, bool inIncludeDeleted)
		{
			// -1 stands for no instance when a survey is requested by ID alone.
			return GetSurveyByID(inSurveyID, inIncludeDeleted, -1);
		}

		public ISurveyStoreFolder GetFolderByID(int inID)
		{
			ISurveyStoreFolder result = null;
			
			// Any exception thrown during the search is swallowed and null is returned, so a
			// caller cannot tell a failure from an unknown ID.
			try
			{
				if (ID == inID)
				{
					result = this;
				}
				else
				{
					result = GetFolderRecursive(this, inID);
				}
			}
			catch (Exception ex)
			{
				string x = ex.ToString();
			}
			
			return result;
		}

		/// <summary>
		/// Checks every direct child before descending into any child, then recurses into children
		/// in order. Example: root children A (ID 2) and B (ID 3), with C (ID 3) under A; searching
		/// for 3 returns B, because B is matched in the first loop before A is entered.
		/// </summary>
		private ISurveyStoreFolder GetFolderRecursive(ISurveyStoreFolder inFolder, int inID)
		{
			ISurveyStoreFolder folderGotByID = null;
			bool finded = false;
			ISurveyStoreFolder currentFolder = null;

			int FolderCount = inFolder.Folders.Length;

			// finded ends both loops as soon as a match is found, and the second loop is skipped
			// entirely once a direct child matches.
			for (int i = 0; i < FolderCount && finded == false; i++)
			{
				currentFolder = inFolder.Folders[i];

				if ((currentFolder != null) && (currentFolder.ID == inID) )
				{
					folderGotByID = currentFolder;
					finded =true;
				}
			}

			for (int i = 0; i < FolderCount && finded == false; i++)
			{
				currentFolder = inFolder.Folders[i];

				folderGotByID = GetFolderRecursive(currentFolder, inID);
	
				if (folderGotByID != null)
				{
					finded = true;
				}
			}

			return folderGotByID;
		}


		public void Move(ISurveyStoreFolder inDestFolder)
		{
			// The root always stays in place; Move and Delete both throw unconditionally.
			throw new Exception("You can not move the root folder");
		}

		public void Delete()
		{
			throw new Exception("You can not remove the root folder");
		}


		#endregion
	}

	/// <summary>
	/// Search criteria for FindSurveys. Each setter stores the value in the wire and sets or clears
	/// that criterion's mask bit; each getter returns a sentinel (null, 0, -1 or int.MinValue) when
	/// the bit is clear.
	/// </summary>
	public class SurveySearchFilterImpl : ISurveySearchFilter
	{
		public SurveySearchFilterImpl()
		{
		}

		#region ISurveySearchFilter Members

		public string Name
		{
			get	
			{
				// With the bit clear, a stored value is hidden, so an empty Name reads back as
				// null.
				if ((mWire.Mask & DBMain.eSurveyFilterMask.Name) == 0)	// If the Name flag is not set..
					return null;

				return mWire.Name;
			}
			set
			{
                mWire.Name = value;

				// The value is stored even when the bit is cleared, so only the mask decides
				// whether the criterion is sent as active.
				if (null != value && string.Empty != value)
					mWire.Mask |= DBMain.eSurveyFilterMask.Name;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.Name;
			}
		}

		public string ClientData
		{
			get	
			{
				if ((mWire.Mask & DBMain.eSurveyFilterMask.ClientData) == 0)	// If the ClientData flag is not set..
					return null;

				return mWire.ClientData;
			}
			set
			{
                mWire.ClientData = value;

				if (null != value && string.Empty != value)
					mWire.Mask |= DBMain.eSurveyFilterMask.ClientData;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.ClientData;
            }
		}

		public string[] ClientDatas
		{
			get	
			{
				if ((mWire.Mask & DBMain.eSurveyFilterMask.ClientDatas) == 0)	// If the ClientDatas flag is not set..
					return null;

				return mWire.ClientDatas;
			}
			set	
			{
                mWire.ClientDatas = value;

				// Unlike Name, any non-null array turns the criterion on, including an empty one.
				if (null != value)
					mWire.Mask |= DBMain.eSurveyFilterMask.ClientDatas;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.ClientDatas;
			}
		}

		public uint Flags
		{
			get	
			{
				if ((mWire.Mask & DBMain.eSurveyFilterMask.Flags) == 0)	// If the Flags flag is not set..
					return 0;

				return mWire.Flags;
			}
			set	
			{
                mWire.Flags = value;

				// Zero switches the criterion off, so there is no way to filter for Flags equal to
				// zero.
				if (0 != value)
					mWire.Mask |= DBMain.eSurveyFilterMask.Flags;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.Flags;
			}
		}

		public uint NotFlags
		{
			get	
			{
				if ((mWire.Mask & DBMain.eSurveyFilterMask.NotFlags) == 0)	// If the NotFlags flag is not set..
					return 0;

				return mWire.NotFlags;
			}
			set	
			{
                mWire.NotFlags = value;

				if (0 != value)
					mWire.Mask |= DBMain.eSurveyFilterMask.NotFlags;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.NotFlags;
			}
		}

		public eExternalSystems ExternalSystem
		{
			get	
			{
				if ((mWire.Mask & DBMain.eSurveyFilterMask.ExternalSystem) == 0)	// If the ExternalSystem flag is not set..
					return (eExternalSystems) (-1);
					
				return (eExternalSystems) mWire.ExternalSystem;
			}
			set	
			{
                mWire.ExternalSystem = (int) value;

				if (eExternalSystems.None != value)
					mWire.Mask |= DBMain.eSurveyFilterMask.ExternalSystem;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.ExternalSystem;
			}
		}

		public Guid[] SurveyIDs
		{
			get
			{
				if ((mWire.Mask & DBMain.eSurveyFilterMask.SurveyIDs) == 0)
					return null;

				return mWire.SurveyIDs;
			}
			set
			{
				mWire.SurveyIDs = value;

				if (null != mWire.SurveyIDs)
					mWire.Mask |= DBMain.eSurveyFilterMask.SurveyIDs;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.SurveyIDs;
			}
		}

		public int[] FolderIDs
		{
			get
			{
				if ((mWire.Mask & DBMain.eSurveyFilterMask.FolderIDs) == 0)
					return null;

				return mWire.FolderIDs;
			}
			set	
			{
				mWire.FolderIDs = value;

				if (null != mWire.FolderIDs)
					mWire.Mask |= DBMain.eSurveyFilterMask.FolderIDs;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.FolderIDs;
			}
		}

		public int LocationStoreID
		{
			get
			{
				// int.MinValue marks an unset store ID, so that value itself can never be searched
				// for.
				int val = int.MinValue;

				if ((mWire.Mask & DBMain.eSurveyFilterMask.LocationStoreID) != 0)
					val = mWire.LocationStoreID;

				return val;
			}
			set	
			{
                mWire.LocationStoreID = value;

				if (int.MinValue != value)
					mWire.Mask |= DBMain.eSurveyFilterMask.LocationStoreID;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.LocationStoreID;
			}
		}

		public eSurveyMode[] Modes
		{
			get	
			{
				eSurveyMode[] result = null;

				// Builds a new enum array on each read, so changing the returned array does not
				// change the filter.
				if (((mWire.Mask & DBMain.eSurveyFilterMask.Modes) != 0) && (null != mWire.Modes))
				{
					result = new eSurveyMode[mWire.Modes.Length];
					for (int i = 0; i < mWire.Modes.Length; i++)
					{
						result[i] = (eSurveyMode) mWire.Modes[i];
					}
				}

				return result;
			}
			set	
			{
				// Converts the enums to ints for the wire; null clears both the modes and the mask
				// bit.
				int[] modes = null;
				if (null != value)
				{
					modes = new int[value.Length];

					for (int i = 0; i < value.Length; i++)
					{
						modes[i] = (int) value[i];
					}
				}
				mWire.Modes = modes;

				if (null != mWire.Modes)
					mWire.Mask |= DBMain.eSurveyFilterMask.Modes;
				else
					mWire.Mask &= ~ DBMain.eSurveyFilterMask.Modes;
			}
		}

		#endregion

		/// <summary>
		/// Returns the live wire, not a copy, so setters called after this read still change what
		/// FindSurveys sends.
		/// </summary>
		internal DBMain.SurveyFilterWire Wire
		{
			get { return mWire; }
		}

		/// <summary>
		/// Each filter owns its own wire, starting with all criteria unset.
		/// </summary>
		private DBMain.SurveyFilterWire mWire = new DBMain.SurveyFilterWire();
	}

}

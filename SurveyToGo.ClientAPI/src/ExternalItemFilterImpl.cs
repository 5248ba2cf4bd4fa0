using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.Storing;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Survey To Go - Implementation of IExternalItemFilter
	/// </summary>
	internal class ExternalItemFilterImpl : IExternalItemFilter
	{
		/// <summary>
		/// -1 means no folder limit; GetFilter leaves the store filter's FolderID unset in that
		/// case.
		/// </summary>
		private int mFolderID=-1;
		/// <summary>
		/// None means any system; a filter set to None is not narrowed by system.
		/// </summary>
		private eExternalSystem mExternalSystem = eExternalSystem.None;
		/// <summary>
		/// Null means any external type; an empty array is still passed on to the store filter.
		/// </summary>
		private int[] mExternalTypes;

		/// <summary>
		/// the folder id of the folder to limit by
		/// internal use only
		/// </summary>
		internal int FolderID
		{
			get
			{
				return mFolderID;
			}
			set
			{
				mFolderID = value;
			}
		}

		#region IFilter Members

		/// <summary>
		/// Converts to XML.
		/// </summary>
		/// <returns></returns>
		public string ToXml()
		{
			return null;
		}
		/// <summary>
		/// Loads from XML.
		/// </summary>
		/// <param name="inXML">The in XML.</param>
		public void LoadFromXML(string inXML)
		{
		}
		#endregion

		#region IExternalItemFilter Members

		/// <summary>
		/// Gets or sets the external types.
		/// </summary>
		/// <value></value>
		public int[] ExternalTypes
		{
			get
			{
				return mExternalTypes;
			}
			set
			{
				mExternalTypes = value;
			}
		}

		/// <summary>
		/// Gets or sets the external system.
		/// </summary>
		/// <value></value>
		public eExternalSystem ExternalSystem
		{
			get
			{
				return mExternalSystem;
			}
			set
			{
				mExternalSystem = value;
			}
		}
		#endregion

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			mExternalTypes = null;
			mFolderID = -1;
			mExternalSystem = eExternalSystem.None;
		}

		/// <summary>
		/// Copies only the criteria that are set, then always limits results to external items, so
		/// the store filter never returns other item types.
		/// </summary>
		internal IFolderItemsSearchFilter GetFilter(ISurveyStore inStore)
		{
			IFolderItemsSearchFilter sFilter = inStore.CreateItemSearchFilter();
			if (mExternalSystem != eExternalSystem.None)
			{
				sFilter.ExternalSystem = (SurveyToGo.ServerClientEnums.eExternalSystems)mExternalSystem;
			}
			if (mFolderID != -1)
			{
				sFilter.FolderID = mFolderID;
			}
			if (mExternalTypes != null)
			{
				sFilter.ExternalTypes = mExternalTypes;
			}
			sFilter.ItemTypes = new eFolderItemType[]{eFolderItemType.External};
			return sFilter;
		}
	}
}

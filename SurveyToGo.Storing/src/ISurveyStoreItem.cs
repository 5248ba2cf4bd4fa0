using System;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// An item of a store folder: a survey, or an item of an external system.
	/// </summary>
	public interface ISurveyStoreItem
	{
		Guid ID { get; }
		string OrgID { get; }
		eFolderItemType FolderItemType { get; }
		eExternalSystems ExternalSystem { get; }
		int ExternalType { get; }
		ISurveyStoreFolder ParentFolder { get; }

		ISurveyStoreItem Move(ISurveyStoreFolder inDestFolder);
		void Delete();
	}
}

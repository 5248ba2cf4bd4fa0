using System;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// Selects folder items of a store (see ISurveyStore.FindItems).
	/// </summary>
	public interface IFolderItemsSearchFilter
	{
		int FolderID { get; set; }
		eFolderItemType[] ItemTypes { get; set; }
		eExternalSystems ExternalSystem { get; set; }
		int[] ExternalTypes { get; set; }
	}
}

namespace SurveyToGo.Storing.GUI
{
	/// <summary>
	/// Modes for WinForm ShowDialog().
	/// </summary>
	public enum eDlgMode
	{
		OpenSurvey,
		SaveSurvey,
		SelectFolder
	}
	/// <summary>
	/// Operation after successful Import
	/// </summary>
	public enum eOpAfterImport
	{
		eaiRemoveSurvey,
		eaiRemoveResult,
		eaiNoChange
	}
	/// <summary>
	/// Filtertype for Buttons in ToolBar
	/// </summary>
	public enum eSealedFilter
	{
		Editable,
		Sealed,
		All
	}
	/// <summary>
	/// Filtertype for Buttons in ToolBar
	/// </summary>
	public enum eToolBarType
	{
		etbtAll,
		etbtNoDelete,
		etbtNoNewCategory,
		etbtOnlyLvlUp,
		etbtOnlyDelete,
		etbtNoDeleteOrMove,
		etvtNone
	}
}

/*
 * Enums that number tree nodes, images, menu entries and display modes for tree-view code; each
 * counts up from 0 in listed order unless a number is given.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace STG.CommonControls.UI
{
	#region Enums

	#region public enum eDefaultVerbs
	public enum eDefaultVerbs
	{
		First,
		Last
	}
	#endregion

	#region public enum eChildNodeStatus
	/// <summary>
	/// Not marked [Flags], but the values are bits, so ExpandedAndSelected is 0x01|0x02 = 3.
	/// </summary>
	public enum eChildNodeStatus
	{
		Expanded = 0x01,
		Selected = 0x02,
		ExpandedAndSelected = eChildNodeStatus.Expanded | eChildNodeStatus.Selected
	}
	#endregion

	#region public enum eConstantNodesID
	/// <summary>
	/// Servers is 0 and each later member adds one, so LocationsNodeID, the last of 53 members, is
	/// 52; inserting a member mid-list changes every value after it.
	/// </summary>
	public enum eConstantNodesID
	{
		Servers = 0,
		Server,
		Organizations,
		Organization,
		Surveys,
		ALLSurveys,
		SubjectStores,
		UsersAndGroups,
		Groups,
		Users,
		License,
		LocationStore,
		SurveyorLocations,
		ManagedOrgsMain,
		ClientsMain,
		ProjectOperations,
		Project,
		ProjectSurveyors,
		ProjectReports,
		ProjectSurveys,
		SurveySurveyors,
		Surveyors,
		CollectedData,
		QuotasEditor,
		HelpNode,
		HelpMainNode,
		BillingNode,
		BillingUsage,
		BillingPurchase,
		BillingMonthly,
		StartPageNode,
		ClientInstallation,
		ProjectTasksMain,
		ProjectTaskBatches,
		ProjectTasks,
		TransactionsMain,
		Log,
		Favorites,
		ReportAttachmentReport,
		CollectedAttachments,
		SMSUsageReport,
		UsageByPeriodReport,
		StorageUsageReport,
		TabulationData,
		PaymentMainNode,
		MonthlyPaymentPerSurveyor,
		TotalMonthlyPayments,
		SurveyPayments,
		PaymentInfo,
		ProjectSample,
		PaymentData,
		ProjectsMain,
		LocationsNodeID
	}
	#endregion

	#region public enum eImageID
	/// <summary>
	/// Numbered 0 through 50 in listed order (Payment is 50); reordering or inserting changes the
	/// numbers of the members that follow.
	/// </summary>
	public enum eImageID
	{
		Servers = 0,
		STGServer,
		Organization,
		FolderS,
		SubjectStores,
		UsersGroups,
		Folder,
		SubjectStore,
		Survey,
		SurveyNewSealed,
		Group,
		User,
		Log,
		LogCriticalError,
		LogError,
		LogInformation,
		LogWarning,
		License,
		DeviceUnknown,
		DeviceDesigner,
		DevicePCSurveyor,
		DevicePDAClient,
		OpenFolder,
		ClientMain,
		ClientNode,
		LocationMain,
		LocationNode,
		HierarchyNode,
		ProjectMain,
		ProjectNode,
		ReportNode,
		OperationNode,
		GroupNode,
		SurveyorNode,
		UserNode,
		SurveyorLocationMainNode,
		SurveyorRoute,
		SurveyorsLocation,
		Billing,
		Quotas,
		Help,
		Purchase,
		Data,
		Report,
		Install,
		Task,
		Favorites,
		Smartphone,
		Android,
		TabulationData,
		Payment
	}
	#endregion

	#region public enum eNewMenuItems
	/// <summary>
	/// Values 0 to 10 in listed order, with Survey as 0.
	/// </summary>
	public enum eNewMenuItems
	{
		Survey = 0,
		Client,
		Project,
		UserOrGroup,
		Surveyor,
		DataList,
		CustomerUser,
		User,
		Group,
		SurveyorUser,
		SurveyorGroup
	}
	#endregion

	#region public enum eSnappyMenuItemType
	/// <summary>
	/// TreeNode is 0 and ListItem is 1.
	/// </summary>
	public enum eSnappyMenuItemType
	{
		TreeNode,
		ListItem
	}
	#endregion

	#region public enum eSnappyShowMode
	/// <summary>
	/// eList is 0 and eCustom is 1.
	/// </summary>
	public enum eSnappyShowMode
	{
		eList,
		eCustom
	}
	#endregion
	#endregion
}

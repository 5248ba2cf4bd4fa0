namespace SOServices.Services.SOMain {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SO_ServicesSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasicExpDef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasicQueryDescriptor))]
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        private AuthInfoHeader authInfoHeaderValueField;
        private System.Threading.SendOrPostCallback DeleteClientOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientLocationIDsOperationCompleted;
        private System.Threading.SendOrPostCallback AddClientLocationOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveClientLocationsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectSurveyorsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectSurveyorsTrimmedOperationCompleted;
        private System.Threading.SendOrPostCallback InsProjectSurveyorOperationCompleted;
        private System.Threading.SendOrPostCallback InsProjectSurveyorsOperationCompleted;
        private System.Threading.SendOrPostCallback DelAllProjectSurveyorsOperationCompleted;
        private System.Threading.SendOrPostCallback DelProjectSurveyorOperationCompleted;
        private System.Threading.SendOrPostCallback UpdProjectSurveyorTypeOperationCompleted;
        private System.Threading.SendOrPostCallback DelProjectSurveyorFullOperationCompleted;
        private System.Threading.SendOrPostCallback InsUserHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback GetUserHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientLogoOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientWebReportURLOperationCompleted;
        private System.Threading.SendOrPostCallback SetClientLogoOperationCompleted;
        private System.Threading.SendOrPostCallback GetOrgLogoOperationCompleted;
        private System.Threading.SendOrPostCallback GetExternalVisitReportURLOperationCompleted;
        private System.Threading.SendOrPostCallback GetOrgWebReportURLOperationCompleted;
        private System.Threading.SendOrPostCallback SetOrgLogoOperationCompleted;
        private System.Threading.SendOrPostCallback InsSubjectViewedOperationCompleted;
        private System.Threading.SendOrPostCallback InsCommentToSubjectsViewedOperationCompleted;
        private System.Threading.SendOrPostCallback GetViewedSubjectsIDsOperationCompleted;
        private System.Threading.SendOrPostCallback DelViewedSubjectAllOperationCompleted;
        private System.Threading.SendOrPostCallback DelViewedSubjectByActionOperationCompleted;
        private System.Threading.SendOrPostCallback SelSubjectViewedDetailsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectAlertsOperationCompleted;
        private System.Threading.SendOrPostCallback AllowAccessToFieldOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveAccessToFieldOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveAccessToAllFieldsOperationCompleted;
        private System.Threading.SendOrPostCallback GetCustomFieldAllowedValuesOperationCompleted;
        private System.Threading.SendOrPostCallback GetCustomFieldsByUserOperationCompleted;
        private System.Threading.SendOrPostCallback SetUserAccessToFieldsOperationCompleted;
        private System.Threading.SendOrPostCallback AddUserAccessToFieldsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectsByProjectIDsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectsDataByProjectIDsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectsAndClientsDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetOrganizationProjectsOperationCompleted;
        private System.Threading.SendOrPostCallback InsertProjectOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteProjectOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateProjectOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteEntireProjectOperationCompleted;
        private System.Threading.SendOrPostCallback SetProjectAssemblyOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectAssemblyOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectCurrentSampleSettingOperationCompleted;
        private System.Threading.SendOrPostCallback SetProjectCurrentSampleSettingOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectCustomFieldsOperationCompleted;
        private System.Threading.SendOrPostCallback SetProjectCustomFieldsOperationCompleted;
        private System.Threading.SendOrPostCallback InsertProjectRuleOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateProjectRuleOperationCompleted;
        private System.Threading.SendOrPostCallback SetProjectRulesOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteProjectRuleOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectRulesOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientNotifyGroupsOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveNotifyGroupByIDsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateNotifyGroupsOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveProjectHierarchyGroupOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectHierarchyNotifyGroupsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateHierarchyNotifyGroupOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateHierarchyNotifyDefaultGroupOperationCompleted;
        private System.Threading.SendOrPostCallback SetHandledSubjectsOperationCompleted;
        private System.Threading.SendOrPostCallback GetIsHandledSubjectOperationCompleted;
        private System.Threading.SendOrPostCallback GetUnHandledSubjectsOperationCompleted;
        private System.Threading.SendOrPostCallback DelHandledSubjectBySubjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetReportsByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetReportsByReportIDsOperationCompleted;
        private System.Threading.SendOrPostCallback UploadReportOperationCompleted;
        private System.Threading.SendOrPostCallback DownloadReportOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveReportOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateReportPropertiesOperationCompleted;
        private System.Threading.SendOrPostCallback GetReportLinkOperationCompleted;
        private System.Threading.SendOrPostCallback GetReportFilePathOperationCompleted;
        private System.Threading.SendOrPostCallback GetQueryBuilderDLLPathOperationCompleted;
        private System.Threading.SendOrPostCallback GetSimpleDataQueryOperationCompleted;
        private System.Threading.SendOrPostCallback GetSimpleGroupDataQueryOperationCompleted;
        private System.Threading.SendOrPostCallback GetGroupedDataQueryOperationCompleted;
        private System.Threading.SendOrPostCallback IsWorkingDateOperationCompleted;
        private System.Threading.SendOrPostCallback GetMostUpdatedReportFileURLOperationCompleted;
        private System.Threading.SendOrPostCallback GetPOSTemplatesOperationCompleted;
        private System.Threading.SendOrPostCallback GetPOSTemplatesByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetPOSTemplatesByPOSTemplateIDsOperationCompleted;
        private System.Threading.SendOrPostCallback InsertPOSTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback DeletePOSTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback UpdatePOSTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback GetPOSProjectsByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback DeletePOSProjectBySTGAttachIDOperationCompleted;
        private System.Threading.SendOrPostCallback InsertPOSProjectOperationCompleted;
        private System.Threading.SendOrPostCallback IsAdminOperationCompleted;
        private System.Threading.SendOrPostCallback DummyFunctionOperationCompleted;
        private System.Threading.SendOrPostCallback GetSTGServerURLOperationCompleted;
        private System.Threading.SendOrPostCallback GetSTGAPIURLOperationCompleted;
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        private System.Threading.SendOrPostCallback GetHierarchiesByIDsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectsByHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback GetHierarchiesOperationCompleted;
        private System.Threading.SendOrPostCallback GetHierarchiesLocationOperationCompleted;
        private System.Threading.SendOrPostCallback GetConfigLogoSizeOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback AddHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectHierarchyIDsOperationCompleted;
        private System.Threading.SendOrPostCallback SetProjectHierarchiesOperationCompleted;
        private System.Threading.SendOrPostCallback GetHierarchyDataOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateHierarchyDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetHierarchyColumnDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientsOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientByIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientByNameOperationCompleted;
        private System.Threading.SendOrPostCallback CheckClientNamesAviabilityOperationCompleted;
        private System.Threading.SendOrPostCallback CheckProjectNamesAviabilityOperationCompleted;
        private System.Threading.SendOrPostCallback InsertClientOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateClientOperationCompleted;
        private System.Threading.SendOrPostCallback TestOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectSamplesOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectSampleByIDOperationCompleted;
        private System.Threading.SendOrPostCallback AddProjectSampleOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectSampleDataOperationCompleted;
        private System.Threading.SendOrPostCallback ValidateProjectSampleExistenceOperationCompleted;
        private System.Threading.SendOrPostCallback AquireNewSampleRowOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSampleRowStatusOperationCompleted;
        private System.Threading.SendOrPostCallback DoTransactionNowOperationCompleted;
        private System.Threading.SendOrPostCallback DoTransactionOperationCompleted;
        private System.Threading.SendOrPostCallback DoTransactionsNoParamsUserOperationCompleted;
        private System.Threading.SendOrPostCallback DoTransactionsNoParamsOperationCompleted;
        private System.Threading.SendOrPostCallback DoTransactionsOperationCompleted;
        private System.Threading.SendOrPostCallback DoCustomTransactionUserOperationCompleted;
        private System.Threading.SendOrPostCallback UnMergeTransactionUserOperationCompleted;
        private System.Threading.SendOrPostCallback DoCustomTransactionOperationCompleted;
        private System.Threading.SendOrPostCallback UnMergeTransactionOperationCompleted;
        private System.Threading.SendOrPostCallback UnMergeSubjectsOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshProjectDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetTranslationTableOperationCompleted;
        private System.Threading.SendOrPostCallback GetTranslationTableByHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback GetTranslationTableEntityIDByHierarchyOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectTranslationTableByEntityTypeOperationCompleted;
        private System.Threading.SendOrPostCallback GetTranslationTablesInfoOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateHierarchyTranslationTableOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateTranslationTableOperationCompleted;
        private System.Threading.SendOrPostCallback AddNewTranslationTableOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteHierarchyTranslationTableOperationCompleted;
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectRoundsOperationCompleted;
        private System.Threading.SendOrPostCallback IsEffectiveFeatureForAnyProjectOperationCompleted;
        private System.Threading.SendOrPostCallback GetEffectiveFeatureOperationCompleted;
        private System.Threading.SendOrPostCallback GetEffectiveProfileOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectAccessOperationCompleted;
        private System.Threading.SendOrPostCallback DoSomeTestOperationCompleted;
        private System.Threading.SendOrPostCallback SendMessageOperationCompleted;
        private System.Threading.SendOrPostCallback GetDataForSubjectOperationCompleted;
        private System.Threading.SendOrPostCallback CreateChildItemOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteItemOperationCompleted;
        private System.Threading.SendOrPostCallback InsertTransactionOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateTransactionOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteTransactionOperationCompleted;
        private System.Threading.SendOrPostCallback GetTransactionsByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback InsertTransactionSurveysOperationCompleted;
        private System.Threading.SendOrPostCallback InsertCubeOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateCubeOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeCubeOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteCubeOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteCubeTableOperationCompleted;
        private System.Threading.SendOrPostCallback ClearCubeTableDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectHistoryExecutionsOperationCompleted;
        private System.Threading.SendOrPostCallback GetCubesByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetCubesByIDsOperationCompleted;
        private System.Threading.SendOrPostCallback GetCubeTableDefinitionOperationCompleted;
        private System.Threading.SendOrPostCallback CreateCubeTableOperationCompleted;
        private System.Threading.SendOrPostCallback InsertDummyDataToCubeTablesOperationCompleted;
        private System.Threading.SendOrPostCallback InsertSurveyTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback GetSurveyTemplatesByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetSurveyTemplatesBySTGSurveyIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetSurveyTemplatesOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteSurveyTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSurveyTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback GetSOSurveysOperationCompleted;
        private System.Threading.SendOrPostCallback InsertSOSurveyOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSOSurveyOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteSOSurveyOperationCompleted;
        private System.Threading.SendOrPostCallback GetSOSurveysBySurveyTemplateIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllSOSurveyIDsOperationCompleted;
        private System.Threading.SendOrPostCallback GetSOSurveysByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetSOTransactionSurveysByProjectIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetSOSurveysByTransactionIDOperationCompleted;
        private System.Threading.SendOrPostCallback GetSOSurveysByIDsOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllProjectsIDsOperationCompleted;
        private System.Threading.SendOrPostCallback GetProjectsOperationCompleted;
        private System.Threading.SendOrPostCallback GetClientProjectsOperationCompleted;
        private System.Threading.SendOrPostCallback GetLocationProjectsOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;
        private DeleteClientCompletedEventHandler DeleteClientCompletedEvent;
        private GetClientLocationIDsCompletedEventHandler GetClientLocationIDsCompletedEvent;
        private AddClientLocationCompletedEventHandler AddClientLocationCompletedEvent;
        private RemoveClientLocationsCompletedEventHandler RemoveClientLocationsCompletedEvent;
        private GetProjectSurveyorsCompletedEventHandler GetProjectSurveyorsCompletedEvent;
        private GetProjectSurveyorsTrimmedCompletedEventHandler GetProjectSurveyorsTrimmedCompletedEvent;
        private InsProjectSurveyorCompletedEventHandler InsProjectSurveyorCompletedEvent;
        private InsProjectSurveyorsCompletedEventHandler InsProjectSurveyorsCompletedEvent;
        private DelAllProjectSurveyorsCompletedEventHandler DelAllProjectSurveyorsCompletedEvent;
        private DelProjectSurveyorCompletedEventHandler DelProjectSurveyorCompletedEvent;
        private UpdProjectSurveyorTypeCompletedEventHandler UpdProjectSurveyorTypeCompletedEvent;
        private DelProjectSurveyorFullCompletedEventHandler DelProjectSurveyorFullCompletedEvent;
        private InsUserHierarchyCompletedEventHandler InsUserHierarchyCompletedEvent;
        private GetUserHierarchyCompletedEventHandler GetUserHierarchyCompletedEvent;
        private GetClientLogoCompletedEventHandler GetClientLogoCompletedEvent;
        private GetClientWebReportURLCompletedEventHandler GetClientWebReportURLCompletedEvent;
        private SetClientLogoCompletedEventHandler SetClientLogoCompletedEvent;
        private GetOrgLogoCompletedEventHandler GetOrgLogoCompletedEvent;
        private GetExternalVisitReportURLCompletedEventHandler GetExternalVisitReportURLCompletedEvent;
        private GetOrgWebReportURLCompletedEventHandler GetOrgWebReportURLCompletedEvent;
        private SetOrgLogoCompletedEventHandler SetOrgLogoCompletedEvent;
        private InsSubjectViewedCompletedEventHandler InsSubjectViewedCompletedEvent;
        private InsCommentToSubjectsViewedCompletedEventHandler InsCommentToSubjectsViewedCompletedEvent;
        private GetViewedSubjectsIDsCompletedEventHandler GetViewedSubjectsIDsCompletedEvent;
        private DelViewedSubjectAllCompletedEventHandler DelViewedSubjectAllCompletedEvent;
        private DelViewedSubjectByActionCompletedEventHandler DelViewedSubjectByActionCompletedEvent;
        private SelSubjectViewedDetailsCompletedEventHandler SelSubjectViewedDetailsCompletedEvent;
        private GetProjectAlertsCompletedEventHandler GetProjectAlertsCompletedEvent;
        private AllowAccessToFieldCompletedEventHandler AllowAccessToFieldCompletedEvent;
        private RemoveAccessToFieldCompletedEventHandler RemoveAccessToFieldCompletedEvent;
        private RemoveAccessToAllFieldsCompletedEventHandler RemoveAccessToAllFieldsCompletedEvent;
        private GetCustomFieldAllowedValuesCompletedEventHandler GetCustomFieldAllowedValuesCompletedEvent;
        private GetCustomFieldsByUserCompletedEventHandler GetCustomFieldsByUserCompletedEvent;
        private SetUserAccessToFieldsCompletedEventHandler SetUserAccessToFieldsCompletedEvent;
        private AddUserAccessToFieldsCompletedEventHandler AddUserAccessToFieldsCompletedEvent;
        private GetProjectsByProjectIDsCompletedEventHandler GetProjectsByProjectIDsCompletedEvent;
        private GetProjectsDataByProjectIDsCompletedEventHandler GetProjectsDataByProjectIDsCompletedEvent;
        private GetProjectsAndClientsDataCompletedEventHandler GetProjectsAndClientsDataCompletedEvent;
        private GetOrganizationProjectsCompletedEventHandler GetOrganizationProjectsCompletedEvent;
        private InsertProjectCompletedEventHandler InsertProjectCompletedEvent;
        private DeleteProjectCompletedEventHandler DeleteProjectCompletedEvent;
        private UpdateProjectCompletedEventHandler UpdateProjectCompletedEvent;
        private DeleteEntireProjectCompletedEventHandler DeleteEntireProjectCompletedEvent;
        private SetProjectAssemblyCompletedEventHandler SetProjectAssemblyCompletedEvent;
        private GetProjectAssemblyCompletedEventHandler GetProjectAssemblyCompletedEvent;
        private GetProjectCurrentSampleSettingCompletedEventHandler GetProjectCurrentSampleSettingCompletedEvent;
        private SetProjectCurrentSampleSettingCompletedEventHandler SetProjectCurrentSampleSettingCompletedEvent;
        private GetProjectCustomFieldsCompletedEventHandler GetProjectCustomFieldsCompletedEvent;
        private SetProjectCustomFieldsCompletedEventHandler SetProjectCustomFieldsCompletedEvent;
        private InsertProjectRuleCompletedEventHandler InsertProjectRuleCompletedEvent;
        private UpdateProjectRuleCompletedEventHandler UpdateProjectRuleCompletedEvent;
        private SetProjectRulesCompletedEventHandler SetProjectRulesCompletedEvent;
        private DeleteProjectRuleCompletedEventHandler DeleteProjectRuleCompletedEvent;
        private GetProjectRulesCompletedEventHandler GetProjectRulesCompletedEvent;
        private GetClientNotifyGroupsCompletedEventHandler GetClientNotifyGroupsCompletedEvent;
        private RemoveNotifyGroupByIDsCompletedEventHandler RemoveNotifyGroupByIDsCompletedEvent;
        private UpdateNotifyGroupsCompletedEventHandler UpdateNotifyGroupsCompletedEvent;
        private RemoveProjectHierarchyGroupCompletedEventHandler RemoveProjectHierarchyGroupCompletedEvent;
        private GetProjectHierarchyNotifyGroupsCompletedEventHandler GetProjectHierarchyNotifyGroupsCompletedEvent;
        private UpdateHierarchyNotifyGroupCompletedEventHandler UpdateHierarchyNotifyGroupCompletedEvent;
        private UpdateHierarchyNotifyDefaultGroupCompletedEventHandler UpdateHierarchyNotifyDefaultGroupCompletedEvent;
        private SetHandledSubjectsCompletedEventHandler SetHandledSubjectsCompletedEvent;
        private GetIsHandledSubjectCompletedEventHandler GetIsHandledSubjectCompletedEvent;
        private GetUnHandledSubjectsCompletedEventHandler GetUnHandledSubjectsCompletedEvent;
        private DelHandledSubjectBySubjectIDCompletedEventHandler DelHandledSubjectBySubjectIDCompletedEvent;
        private GetReportsByProjectIDCompletedEventHandler GetReportsByProjectIDCompletedEvent;
        private GetReportsByReportIDsCompletedEventHandler GetReportsByReportIDsCompletedEvent;
        private UploadReportCompletedEventHandler UploadReportCompletedEvent;
        private DownloadReportCompletedEventHandler DownloadReportCompletedEvent;
        private RemoveReportCompletedEventHandler RemoveReportCompletedEvent;
        private UpdateReportPropertiesCompletedEventHandler UpdateReportPropertiesCompletedEvent;
        private GetReportLinkCompletedEventHandler GetReportLinkCompletedEvent;
        private GetReportFilePathCompletedEventHandler GetReportFilePathCompletedEvent;
        private GetQueryBuilderDLLPathCompletedEventHandler GetQueryBuilderDLLPathCompletedEvent;
        private GetSimpleDataQueryCompletedEventHandler GetSimpleDataQueryCompletedEvent;
        private GetSimpleGroupDataQueryCompletedEventHandler GetSimpleGroupDataQueryCompletedEvent;
        private GetGroupedDataQueryCompletedEventHandler GetGroupedDataQueryCompletedEvent;
        private IsWorkingDateCompletedEventHandler IsWorkingDateCompletedEvent;
        private GetMostUpdatedReportFileURLCompletedEventHandler GetMostUpdatedReportFileURLCompletedEvent;
        private GetPOSTemplatesCompletedEventHandler GetPOSTemplatesCompletedEvent;
        private GetPOSTemplatesByProjectIDCompletedEventHandler GetPOSTemplatesByProjectIDCompletedEvent;
        private GetPOSTemplatesByPOSTemplateIDsCompletedEventHandler GetPOSTemplatesByPOSTemplateIDsCompletedEvent;
        private InsertPOSTemplateCompletedEventHandler InsertPOSTemplateCompletedEvent;
        private DeletePOSTemplateCompletedEventHandler DeletePOSTemplateCompletedEvent;
        private UpdatePOSTemplateCompletedEventHandler UpdatePOSTemplateCompletedEvent;
        private GetPOSProjectsByProjectIDCompletedEventHandler GetPOSProjectsByProjectIDCompletedEvent;
        private DeletePOSProjectBySTGAttachIDCompletedEventHandler DeletePOSProjectBySTGAttachIDCompletedEvent;
        private InsertPOSProjectCompletedEventHandler InsertPOSProjectCompletedEvent;
        private IsAdminCompletedEventHandler IsAdminCompletedEvent;
        private DummyFunctionCompletedEventHandler DummyFunctionCompletedEvent;
        private GetSTGServerURLCompletedEventHandler GetSTGServerURLCompletedEvent;
        private GetSTGAPIURLCompletedEventHandler GetSTGAPIURLCompletedEvent;
        private LoginCompletedEventHandler LoginCompletedEvent;
        private GetHierarchiesByIDsCompletedEventHandler GetHierarchiesByIDsCompletedEvent;
        private GetProjectsByHierarchyCompletedEventHandler GetProjectsByHierarchyCompletedEvent;
        private GetHierarchiesCompletedEventHandler GetHierarchiesCompletedEvent;
        private GetHierarchiesLocationCompletedEventHandler GetHierarchiesLocationCompletedEvent;
        private GetConfigLogoSizeCompletedEventHandler GetConfigLogoSizeCompletedEvent;
        private UpdateHierarchyCompletedEventHandler UpdateHierarchyCompletedEvent;
        private DeleteHierarchyCompletedEventHandler DeleteHierarchyCompletedEvent;
        private AddHierarchyCompletedEventHandler AddHierarchyCompletedEvent;
        private GetProjectHierarchyIDsCompletedEventHandler GetProjectHierarchyIDsCompletedEvent;
        private SetProjectHierarchiesCompletedEventHandler SetProjectHierarchiesCompletedEvent;
        private GetHierarchyDataCompletedEventHandler GetHierarchyDataCompletedEvent;
        private UpdateHierarchyDataCompletedEventHandler UpdateHierarchyDataCompletedEvent;
        private GetHierarchyColumnDataCompletedEventHandler GetHierarchyColumnDataCompletedEvent;
        private GetClientsCompletedEventHandler GetClientsCompletedEvent;
        private GetClientByIDCompletedEventHandler GetClientByIDCompletedEvent;
        private GetClientByNameCompletedEventHandler GetClientByNameCompletedEvent;
        private CheckClientNamesAviabilityCompletedEventHandler CheckClientNamesAviabilityCompletedEvent;
        private CheckProjectNamesAviabilityCompletedEventHandler CheckProjectNamesAviabilityCompletedEvent;
        private InsertClientCompletedEventHandler InsertClientCompletedEvent;
        private UpdateClientCompletedEventHandler UpdateClientCompletedEvent;
        private TestCompletedEventHandler TestCompletedEvent;
        private GetProjectSamplesCompletedEventHandler GetProjectSamplesCompletedEvent;
        private GetProjectSampleByIDCompletedEventHandler GetProjectSampleByIDCompletedEvent;
        private AddProjectSampleCompletedEventHandler AddProjectSampleCompletedEvent;
        private GetProjectSampleDataCompletedEventHandler GetProjectSampleDataCompletedEvent;
        private ValidateProjectSampleExistenceCompletedEventHandler ValidateProjectSampleExistenceCompletedEvent;
        private AquireNewSampleRowCompletedEventHandler AquireNewSampleRowCompletedEvent;
        private UpdateSampleRowStatusCompletedEventHandler UpdateSampleRowStatusCompletedEvent;
        private DoTransactionNowCompletedEventHandler DoTransactionNowCompletedEvent;
        private DoTransactionCompletedEventHandler DoTransactionCompletedEvent;
        private DoTransactionsNoParamsUserCompletedEventHandler DoTransactionsNoParamsUserCompletedEvent;
        private DoTransactionsNoParamsCompletedEventHandler DoTransactionsNoParamsCompletedEvent;
        private DoTransactionsCompletedEventHandler DoTransactionsCompletedEvent;
        private DoCustomTransactionUserCompletedEventHandler DoCustomTransactionUserCompletedEvent;
        private UnMergeTransactionUserCompletedEventHandler UnMergeTransactionUserCompletedEvent;
        private DoCustomTransactionCompletedEventHandler DoCustomTransactionCompletedEvent;
        private UnMergeTransactionCompletedEventHandler UnMergeTransactionCompletedEvent;
        private UnMergeSubjectsCompletedEventHandler UnMergeSubjectsCompletedEvent;
        private RefreshProjectDataCompletedEventHandler RefreshProjectDataCompletedEvent;
        private GetTranslationTableCompletedEventHandler GetTranslationTableCompletedEvent;
        private GetTranslationTableByHierarchyCompletedEventHandler GetTranslationTableByHierarchyCompletedEvent;
        private GetTranslationTableEntityIDByHierarchyCompletedEventHandler GetTranslationTableEntityIDByHierarchyCompletedEvent;
        private GetProjectTranslationTableByEntityTypeCompletedEventHandler GetProjectTranslationTableByEntityTypeCompletedEvent;
        private GetTranslationTablesInfoCompletedEventHandler GetTranslationTablesInfoCompletedEvent;
        private UpdateHierarchyTranslationTableCompletedEventHandler UpdateHierarchyTranslationTableCompletedEvent;
        private UpdateTranslationTableCompletedEventHandler UpdateTranslationTableCompletedEvent;
        private AddNewTranslationTableCompletedEventHandler AddNewTranslationTableCompletedEvent;
        private DeleteHierarchyTranslationTableCompletedEventHandler DeleteHierarchyTranslationTableCompletedEvent;
        private ChangePasswordCompletedEventHandler ChangePasswordCompletedEvent;
        private GetProjectRoundsCompletedEventHandler GetProjectRoundsCompletedEvent;
        private IsEffectiveFeatureForAnyProjectCompletedEventHandler IsEffectiveFeatureForAnyProjectCompletedEvent;
        private GetEffectiveFeatureCompletedEventHandler GetEffectiveFeatureCompletedEvent;
        private GetEffectiveProfileCompletedEventHandler GetEffectiveProfileCompletedEvent;
        private GetProjectAccessCompletedEventHandler GetProjectAccessCompletedEvent;
        private DoSomeTestCompletedEventHandler DoSomeTestCompletedEvent;
        private SendMessageCompletedEventHandler SendMessageCompletedEvent;
        private GetDataForSubjectCompletedEventHandler GetDataForSubjectCompletedEvent;
        private CreateChildItemCompletedEventHandler CreateChildItemCompletedEvent;
        private DeleteItemCompletedEventHandler DeleteItemCompletedEvent;
        private InsertTransactionCompletedEventHandler InsertTransactionCompletedEvent;
        private UpdateTransactionCompletedEventHandler UpdateTransactionCompletedEvent;
        private DeleteTransactionCompletedEventHandler DeleteTransactionCompletedEvent;
        private GetTransactionsByProjectIDCompletedEventHandler GetTransactionsByProjectIDCompletedEvent;
        private InsertTransactionSurveysCompletedEventHandler InsertTransactionSurveysCompletedEvent;
        private InsertCubeCompletedEventHandler InsertCubeCompletedEvent;
        private UpdateCubeCompletedEventHandler UpdateCubeCompletedEvent;
        private UpgradeCubeCompletedEventHandler UpgradeCubeCompletedEvent;
        private DeleteCubeCompletedEventHandler DeleteCubeCompletedEvent;
        private DeleteCubeTableCompletedEventHandler DeleteCubeTableCompletedEvent;
        private ClearCubeTableDataCompletedEventHandler ClearCubeTableDataCompletedEvent;
        private GetProjectHistoryExecutionsCompletedEventHandler GetProjectHistoryExecutionsCompletedEvent;
        private GetCubesByProjectIDCompletedEventHandler GetCubesByProjectIDCompletedEvent;
        private GetCubesByIDsCompletedEventHandler GetCubesByIDsCompletedEvent;
        private GetCubeTableDefinitionCompletedEventHandler GetCubeTableDefinitionCompletedEvent;
        private CreateCubeTableCompletedEventHandler CreateCubeTableCompletedEvent;
        private InsertDummyDataToCubeTablesCompletedEventHandler InsertDummyDataToCubeTablesCompletedEvent;
        private InsertSurveyTemplateCompletedEventHandler InsertSurveyTemplateCompletedEvent;
        private GetSurveyTemplatesByProjectIDCompletedEventHandler GetSurveyTemplatesByProjectIDCompletedEvent;
        private GetSurveyTemplatesBySTGSurveyIDCompletedEventHandler GetSurveyTemplatesBySTGSurveyIDCompletedEvent;
        private GetSurveyTemplatesCompletedEventHandler GetSurveyTemplatesCompletedEvent;
        private DeleteSurveyTemplateCompletedEventHandler DeleteSurveyTemplateCompletedEvent;
        private UpdateSurveyTemplateCompletedEventHandler UpdateSurveyTemplateCompletedEvent;
        private GetSOSurveysCompletedEventHandler GetSOSurveysCompletedEvent;
        private InsertSOSurveyCompletedEventHandler InsertSOSurveyCompletedEvent;
        private UpdateSOSurveyCompletedEventHandler UpdateSOSurveyCompletedEvent;
        private DeleteSOSurveyCompletedEventHandler DeleteSOSurveyCompletedEvent;
        private GetSOSurveysBySurveyTemplateIDCompletedEventHandler GetSOSurveysBySurveyTemplateIDCompletedEvent;
        private GetAllSOSurveyIDsCompletedEventHandler GetAllSOSurveyIDsCompletedEvent;
        private GetSOSurveysByProjectIDCompletedEventHandler GetSOSurveysByProjectIDCompletedEvent;
        private GetSOTransactionSurveysByProjectIDCompletedEventHandler GetSOTransactionSurveysByProjectIDCompletedEvent;
        private GetSOSurveysByTransactionIDCompletedEventHandler GetSOSurveysByTransactionIDCompletedEvent;
        private GetSOSurveysByIDsCompletedEventHandler GetSOSurveysByIDsCompletedEvent;
        private GetAllProjectsIDsCompletedEventHandler GetAllProjectsIDsCompletedEvent;
        private GetProjectsCompletedEventHandler GetProjectsCompletedEvent;
        private GetClientProjectsCompletedEventHandler GetClientProjectsCompletedEvent;
        private GetLocationProjectsCompletedEventHandler GetLocationProjectsCompletedEvent;
        public SO_Services() {
            this.Url = "http://localhost/stg_ws_db/somain.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        public UserLoginInfoHeader UserLoginInfoHeaderValue {
            get {
                return this.userLoginInfoHeaderValueField;
            }
            set {
                this.userLoginInfoHeaderValueField = value;
            }
        }
        public AuthInfoHeader AuthInfoHeaderValue {
            get {
                return this.authInfoHeaderValueField;
            }
            set {
                this.authInfoHeaderValueField = value;
            }
        }
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        public event DeleteClientCompletedEventHandler DeleteClientCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.DeleteClientCompletedEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.DeleteClientCompletedEvent -= value;
            }
        }
        
        public event GetClientLocationIDsCompletedEventHandler GetClientLocationIDsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.GetClientLocationIDsCompletedEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.GetClientLocationIDsCompletedEvent -= value;
            }
        }
        
        public event AddClientLocationCompletedEventHandler AddClientLocationCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.AddClientLocationCompletedEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.AddClientLocationCompletedEvent -= value;
            }
        }
        
        public event RemoveClientLocationsCompletedEventHandler RemoveClientLocationsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.RemoveClientLocationsCompletedEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.RemoveClientLocationsCompletedEvent -= value;
            }
        }
    }
}

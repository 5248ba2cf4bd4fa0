namespace SOServices.Services.SOMain {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetGroupedDataQueryCompletedEventHandler GetGroupedDataQueryCompleted;
        
        /// <remarks/>
        public event IsWorkingDateCompletedEventHandler IsWorkingDateCompleted;
        
        /// <remarks/>
        public event GetMostUpdatedReportFileURLCompletedEventHandler GetMostUpdatedReportFileURLCompleted;
        
        /// <remarks/>
        public event GetPOSTemplatesCompletedEventHandler GetPOSTemplatesCompleted;
        
        /// <remarks/>
        public event GetPOSTemplatesByProjectIDCompletedEventHandler GetPOSTemplatesByProjectIDCompleted;
        
        /// <remarks/>
        public event GetPOSTemplatesByPOSTemplateIDsCompletedEventHandler GetPOSTemplatesByPOSTemplateIDsCompleted;
        
        /// <remarks/>
        public event InsertPOSTemplateCompletedEventHandler InsertPOSTemplateCompleted;
        
        /// <remarks/>
        public event DeletePOSTemplateCompletedEventHandler DeletePOSTemplateCompleted;
        
        /// <remarks/>
        public event UpdatePOSTemplateCompletedEventHandler UpdatePOSTemplateCompleted;
        
        /// <remarks/>
        public event GetPOSProjectsByProjectIDCompletedEventHandler GetPOSProjectsByProjectIDCompleted;
        
        /// <remarks/>
        public event DeletePOSProjectBySTGAttachIDCompletedEventHandler DeletePOSProjectBySTGAttachIDCompleted;
        
        /// <remarks/>
        public event InsertPOSProjectCompletedEventHandler InsertPOSProjectCompleted;
        
        /// <remarks/>
        public event IsAdminCompletedEventHandler IsAdminCompleted;
        
        /// <remarks/>
        public event DummyFunctionCompletedEventHandler DummyFunctionCompleted;
        
        /// <remarks/>
        public event GetSTGServerURLCompletedEventHandler GetSTGServerURLCompleted;
        
        /// <remarks/>
        public event GetSTGAPIURLCompletedEventHandler GetSTGAPIURLCompleted;
        
        /// <remarks/>
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event GetHierarchiesByIDsCompletedEventHandler GetHierarchiesByIDsCompleted;
        
        /// <remarks/>
        public event GetProjectsByHierarchyCompletedEventHandler GetProjectsByHierarchyCompleted;
        
        /// <remarks/>
        public event GetHierarchiesCompletedEventHandler GetHierarchiesCompleted;
        
        /// <remarks/>
        public event GetHierarchiesLocationCompletedEventHandler GetHierarchiesLocationCompleted;
        
        /// <remarks/>
        public event GetConfigLogoSizeCompletedEventHandler GetConfigLogoSizeCompleted;
        
        /// <remarks/>
        public event UpdateHierarchyCompletedEventHandler UpdateHierarchyCompleted;
        
        /// <remarks/>
        public event DeleteHierarchyCompletedEventHandler DeleteHierarchyCompleted;
        
        /// <remarks/>
        public event AddHierarchyCompletedEventHandler AddHierarchyCompleted;
        
        /// <remarks/>
        public event GetProjectHierarchyIDsCompletedEventHandler GetProjectHierarchyIDsCompleted;
        
        /// <remarks/>
        public event SetProjectHierarchiesCompletedEventHandler SetProjectHierarchiesCompleted;
        
        /// <remarks/>
        public event GetHierarchyDataCompletedEventHandler GetHierarchyDataCompleted;
        
        /// <remarks/>
        public event UpdateHierarchyDataCompletedEventHandler UpdateHierarchyDataCompleted;
        
        /// <remarks/>
        public event GetHierarchyColumnDataCompletedEventHandler GetHierarchyColumnDataCompleted;
        
        /// <remarks/>
        public event GetClientsCompletedEventHandler GetClientsCompleted;
        
        /// <remarks/>
        public event GetClientByIDCompletedEventHandler GetClientByIDCompleted;
        
        /// <remarks/>
        public event GetClientByNameCompletedEventHandler GetClientByNameCompleted;
        
        /// <remarks/>
        public event CheckClientNamesAviabilityCompletedEventHandler CheckClientNamesAviabilityCompleted;
        
        /// <remarks/>
        public event CheckProjectNamesAviabilityCompletedEventHandler CheckProjectNamesAviabilityCompleted;
        
        /// <remarks/>
        public event InsertClientCompletedEventHandler InsertClientCompleted;
        
        /// <remarks/>
        public event UpdateClientCompletedEventHandler UpdateClientCompleted;
        
        /// <remarks/>
        public event TestCompletedEventHandler TestCompleted;
        
        /// <remarks/>
        public event GetProjectSamplesCompletedEventHandler GetProjectSamplesCompleted;
        
        /// <remarks/>
        public event GetProjectSampleByIDCompletedEventHandler GetProjectSampleByIDCompleted;
        
        /// <remarks/>
        public event AddProjectSampleCompletedEventHandler AddProjectSampleCompleted;
        
        /// <remarks/>
        public event GetProjectSampleDataCompletedEventHandler GetProjectSampleDataCompleted;
        
        /// <remarks/>
        public event ValidateProjectSampleExistenceCompletedEventHandler ValidateProjectSampleExistenceCompleted;
        
        /// <remarks/>
        public event AquireNewSampleRowCompletedEventHandler AquireNewSampleRowCompleted;
        
        /// <remarks/>
        public event UpdateSampleRowStatusCompletedEventHandler UpdateSampleRowStatusCompleted;
        
        /// <remarks/>
        public event DoTransactionNowCompletedEventHandler DoTransactionNowCompleted;
        
        /// <remarks/>
        public event DoTransactionCompletedEventHandler DoTransactionCompleted;
        
        /// <remarks/>
        public event DoTransactionsNoParamsUserCompletedEventHandler DoTransactionsNoParamsUserCompleted;
        
        /// <remarks/>
        public event DoTransactionsNoParamsCompletedEventHandler DoTransactionsNoParamsCompleted;
        
        /// <remarks/>
        public event DoTransactionsCompletedEventHandler DoTransactionsCompleted;
        
        /// <remarks/>
        public event DoCustomTransactionUserCompletedEventHandler DoCustomTransactionUserCompleted;
        
        /// <remarks/>
        public event UnMergeTransactionUserCompletedEventHandler UnMergeTransactionUserCompleted;
        
        /// <remarks/>
        public event DoCustomTransactionCompletedEventHandler DoCustomTransactionCompleted;
        
        /// <remarks/>
        public event UnMergeTransactionCompletedEventHandler UnMergeTransactionCompleted;
        
        /// <remarks/>
        public event UnMergeSubjectsCompletedEventHandler UnMergeSubjectsCompleted;
        
        /// <remarks/>
        public event RefreshProjectDataCompletedEventHandler RefreshProjectDataCompleted;
        
        /// <remarks/>
        public event GetTranslationTableCompletedEventHandler GetTranslationTableCompleted;
        
        /// <remarks/>
        public event GetTranslationTableByHierarchyCompletedEventHandler GetTranslationTableByHierarchyCompleted;
        
        /// <remarks/>
        public event GetTranslationTableEntityIDByHierarchyCompletedEventHandler GetTranslationTableEntityIDByHierarchyCompleted;
        
        /// <remarks/>
        public event GetProjectTranslationTableByEntityTypeCompletedEventHandler GetProjectTranslationTableByEntityTypeCompleted;
        
        /// <remarks/>
        public event GetTranslationTablesInfoCompletedEventHandler GetTranslationTablesInfoCompleted;
        
        /// <remarks/>
        public event UpdateHierarchyTranslationTableCompletedEventHandler UpdateHierarchyTranslationTableCompleted;
        
        /// <remarks/>
        public event UpdateTranslationTableCompletedEventHandler UpdateTranslationTableCompleted;
        
        /// <remarks/>
        public event AddNewTranslationTableCompletedEventHandler AddNewTranslationTableCompleted;
        
        /// <remarks/>
        public event DeleteHierarchyTranslationTableCompletedEventHandler DeleteHierarchyTranslationTableCompleted;
        
        /// <remarks/>
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        /// <remarks/>
        public event GetProjectRoundsCompletedEventHandler GetProjectRoundsCompleted;
        
        /// <remarks/>
        public event IsEffectiveFeatureForAnyProjectCompletedEventHandler IsEffectiveFeatureForAnyProjectCompleted;
        
        /// <remarks/>
        public event GetEffectiveFeatureCompletedEventHandler GetEffectiveFeatureCompleted;
        
        /// <remarks/>
        public event GetEffectiveProfileCompletedEventHandler GetEffectiveProfileCompleted;
        
        /// <remarks/>
        public event GetProjectAccessCompletedEventHandler GetProjectAccessCompleted;
        
        /// <remarks/>
        public event DoSomeTestCompletedEventHandler DoSomeTestCompleted;
    }
}

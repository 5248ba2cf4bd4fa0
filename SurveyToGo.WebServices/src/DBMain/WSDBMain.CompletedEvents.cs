/*
 * Declares the completion events of the WSDBMain SOAP client proxy, a partial class derived from
 * SoapHttpClientProtocol, with one public event per web service operation. Each event has its own
 * CompletedEventHandler delegate type matching the operation's name. This follows the event-based
 * asynchronous pattern used by .NET SOAP proxies. A caller attaches a handler to the event named
 * after an operation to receive that operation's outcome. The events hold no other shared state.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Web.Services;
    using System.Xml.Serialization;
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every member below is a field-like event. It starts as null with no handlers, += appends
        /// a handler to its invocation list, and -= removes the last matching entry. Subscribing
        /// the same handler twice therefore makes it run twice per raise, and a single -= leaves
        /// one copy attached.
        /// </summary>
        public event SetTicketMailOpenedCompletedEventHandler SetTicketMailOpenedCompleted;
        
        public event GetExcecuteInfoCompletedEventHandler GetExcecuteInfoCompleted;
        
        /// <summary>
        /// Get and Set operations on the same data, such as this one and the one above, have
        /// separate events. A handler interested in both outcomes must subscribe to each event on
        /// its own.
        /// </summary>
        public event SetExecuteInfoCompletedEventHandler SetExecuteInfoCompleted;
        
        public event GetBrandsCompletedEventHandler GetBrandsCompleted;
        
        public event DeleteBrandCompletedEventHandler DeleteBrandCompleted;
        
        public event SetBrandCompletedEventHandler SetBrandCompleted;
        
        public event GetVersionCompletedEventHandler GetVersionCompleted;
        
        public event IsNewerMSICompletedEventHandler IsNewerMSICompleted;
        
        public event GetNewstMsiCompletedEventHandler GetNewstMsiCompleted;
        
        public event GetNewstExeCompletedEventHandler GetNewstExeCompleted;
        
        public event IsNewerPPCVerCompletedEventHandler IsNewerPPCVerCompleted;
        
        /// <summary>
        /// Each event takes only its own delegate type. A handler written for one operation's
        /// completion cannot be attached to another operation's event unless the delegate
        /// signatures are compatible.
        /// </summary>
        public event GetPPCcabCompletedEventHandler GetPPCcabCompleted;
        
        public event SendMessageCompletedEventHandler SendMessageCompleted;
        
        public event AADBGTestCompletedEventHandler AADBGTestCompleted;
        
        public event TestCheckHostnameCompletedEventHandler TestCheckHostnameCompleted;
        
        public event SetPerfTraceCompletedEventHandler SetPerfTraceCompleted;
        
        public event TestConnectionCompletedEventHandler TestConnectionCompleted;
        
        public event TestLoginCompletedEventHandler TestLoginCompleted;
        
        public event TestSignCompletedEventHandler TestSignCompleted;
        
        public event TestCompletedEventHandler TestCompleted;
        
        public event RelevantTypesCompletedEventHandler RelevantTypesCompleted;
        
        public event TestAllMailCompletedEventHandler TestAllMailCompleted;
        
        /// <summary>
        /// These are instance events. Handlers attached to one WSDBMain object are not seen by any
        /// other WSDBMain object, so each proxy instance needs its own subscriptions.
        /// </summary>
        public event GetSurveyorPackageBlocksCompletedEventHandler GetSurveyorPackageBlocksCompleted;
        
        public event GetBlockCompletedEventHandler GetBlockCompleted;
        
        public event GetSurveyorPackageByVerBlocksCompletedEventHandler GetSurveyorPackageByVerBlocksCompleted;
        
        public event GetUDFDescriptorsCompletedEventHandler GetUDFDescriptorsCompleted;
        
        public event SetUDFDescriptorsCompletedEventHandler SetUDFDescriptorsCompleted;
        
        public event RemoveDescriptorsCompletedEventHandler RemoveDescriptorsCompleted;
        
        public event SetValuesCompletedEventHandler SetValuesCompleted;
        
        public event DeleteUDFValuesForSurveyCompletedEventHandler DeleteUDFValuesForSurveyCompleted;
        
        public event CopySurveyAssignmentsCompletedEventHandler CopySurveyAssignmentsCompleted;
        
        public event GetUDFValuesForSurveyCompletedEventHandler GetUDFValuesForSurveyCompleted;
        
        public event GetUDFValuesForInstanceCompletedEventHandler GetUDFValuesForInstanceCompleted;
        
        public event GetSurveyAttachmentHeadersCompletedEventHandler GetSurveyAttachmentHeadersCompleted;
        
        public event GetSurveyAttachmentIDByExtRefNumCompletedEventHandler GetSurveyAttachmentIDByExtRefNumCompleted;
        
        public event UpdateSurveyAttachmentHeadersCompletedEventHandler UpdateSurveyAttachmentHeadersCompleted;
        
        public event DeleteAttachementCompletedEventHandler DeleteAttachementCompleted;
        
        public event GetProfileByScopeCompletedEventHandler GetProfileByScopeCompleted;
        
        public event DelUserProfilesByPropertyGroupCompletedEventHandler DelUserProfilesByPropertyGroupCompleted;
        
        public event SaveUserProfileCompletedEventHandler SaveUserProfileCompleted;
        
        public event GetSubjectsHistoryCompletedEventHandler GetSubjectsHistoryCompleted;
        
        public event InsSubjectCustomActionHistoryCompletedEventHandler InsSubjectCustomActionHistoryCompleted;
        
        public event GetRoundsCompletedEventHandler GetRoundsCompleted;
        
        public event RegisterCompletedEventHandler RegisterCompleted;
        
        /// <summary>
        /// Register and RegisterFull are distinct operations with distinct events. Listening to one
        /// gives no notification for the other.
        /// </summary>
        public event RegisterFullCompletedEventHandler RegisterFullCompleted;
        
        public event RemindPasswordCompletedEventHandler RemindPasswordCompleted;
        
        public event DestroyOrgCompletedEventHandler DestroyOrgCompleted;
        
        public event GetOrgPropsCompletedEventHandler GetOrgPropsCompleted;
        
        public event UpdateOrgPropsCompletedEventHandler UpdateOrgPropsCompleted;
        
        public event GetManagedOrgsTestCompletedEventHandler GetManagedOrgsTestCompleted;
        
        /// <summary>
        /// GetManagedOrgsTest, GetManagedOrgs and GetManagedOrgsWithNames each have their own
        /// event. A handler on one of them hears nothing from the others.
        /// </summary>
        public event GetManagedOrgsCompletedEventHandler GetManagedOrgsCompleted;
        
        public event GetManagedOrgsWithNamesCompletedEventHandler GetManagedOrgsWithNamesCompleted;
        
        public event GetChildOrgPropsCompletedEventHandler GetChildOrgPropsCompleted;
        
        public event AddOrgWithPropsCompletedEventHandler AddOrgWithPropsCompleted;
        
        public event AddOrgWithPropsMailCompletedEventHandler AddOrgWithPropsMailCompleted;
        
        /// <summary>
        /// The delegate stored in each event keeps a reference to its handler's target object. A
        /// subscriber therefore stays reachable for as long as this proxy does, until it is removed
        /// with -=.
        /// </summary>
        public event GetLocationPropsCompletedEventHandler GetLocationPropsCompleted;
        
        public event GetSurveyorPropsCompletedEventHandler GetSurveyorPropsCompleted;
        
        public event AddLocationPropCompletedEventHandler AddLocationPropCompleted;
        
        public event AddSurveyorPropCompletedEventHandler AddSurveyorPropCompleted;
        
        public event UpdateLocationPropsCompletedEventHandler UpdateLocationPropsCompleted;
        
        public event UpdateSurveyorPropsCompletedEventHandler UpdateSurveyorPropsCompleted;
        
        public event GetFeaturesCompletedEventHandler GetFeaturesCompleted;
        
        /// <summary>
        /// Outside WSDBMain these events only allow += and -=. Only code inside the class can
        /// invoke them or inspect their handler lists.
        /// </summary>
        public event GetOrgFeaturesCompletedEventHandler GetOrgFeaturesCompleted;
    }
}

#pragma warning disable 1591

namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class ResultFilterWire {
        private eResultFilterMask maskField;
        
        private eResultFilterMask2 mask2Field;
        
        private System.Guid surveyIDField;
        
        private System.DateTime uploadDateStartField;
        
        private System.DateTime uploadDateEndField;
        
        private System.DateTime submitDateStartField;
        
        private System.DateTime submitDateEndField;
        
        private System.DateTime reviewDateStartField;
        
        private System.DateTime reviewDateEndField;
        
        private string[] subjectDataField;
        
        private System.Guid surveyorIDField;
        
        private AnswerFilterWire[] answerFiltersField;
        
        private int[] subjectIDsField;
        
        private int[] notSubjectIDsField;
        
        private int[] questionFiltersField;
        
        private int[] subjectStatusField;
        
        private bool withSurveyorCommentsField;
        
        private bool withReviewerCommentsField;
        
        private int[] questionIDsField;
        
        private bool withNotCompletedField;
        
        private bool withFilteredField;
        
        private string[] usersIDsField;
        
        private int[] roundIDsField;
        
        private System.DateTime visitStartStartField;
        
        private System.DateTime visitStartEndField;
        
        private System.DateTime visitEndStartField;
        
        private System.DateTime visitEndEndField;
        
        private string[] extRefNumsField;
        
        private int[] parentSubjectIDsField;
        
        private bool testModeField;
        
        private int[] groupIDsField;
        
        private bool isFilteredField;
        
        private bool isCompletedField;
        
        private string subjStoreIDField;
        
        private string subSubjStoreIDField;
        
        private string userUniqueField;
        
        private int locationStoreIDField;
        
        private int[] locationIDsField;
        
        private bool hasQAScoreField;
        
        private bool hasExtRefNumField;
        
        private bool subjectDataEqualsStatusField;
        
        private string[] notSubjectDataField;
        
        private bool checkQAResponsibleListField;
        
        private LocationFieldFilterWire[] locationFieldsField;

        public eResultFilterMask Mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        public eResultFilterMask2 Mask2 {
            get {
                return this.mask2Field;
            }
            set {
                this.mask2Field = value;
            }
        }
        
        public System.Guid SurveyID {
            get {
                return this.surveyIDField;
            }
            set {
                this.surveyIDField = value;
            }
        }
        
        public System.DateTime UploadDateStart {
            get {
                return this.uploadDateStartField;
            }
            set {
                this.uploadDateStartField = value;
            }
        }
        
        public System.DateTime UploadDateEnd {
            get {
                return this.uploadDateEndField;
            }
            set {
                this.uploadDateEndField = value;
            }
        }
        
        public System.DateTime SubmitDateStart {
            get {
                return this.submitDateStartField;
            }
            set {
                this.submitDateStartField = value;
            }
        }
        
        public System.DateTime SubmitDateEnd {
            get {
                return this.submitDateEndField;
            }
            set {
                this.submitDateEndField = value;
            }
        }
        
        public System.DateTime ReviewDateStart {
            get {
                return this.reviewDateStartField;
            }
            set {
                this.reviewDateStartField = value;
            }
        }
        
        public System.DateTime ReviewDateEnd {
            get {
                return this.reviewDateEndField;
            }
            set {
                this.reviewDateEndField = value;
            }
        }
        
        public string[] SubjectData {
            get {
                return this.subjectDataField;
            }
            set {
                this.subjectDataField = value;
            }
        }
        
        public System.Guid SurveyorID {
            get {
                return this.surveyorIDField;
            }
            set {
                this.surveyorIDField = value;
            }
        }
        
        public AnswerFilterWire[] AnswerFilters {
            get {
                return this.answerFiltersField;
            }
            set {
                this.answerFiltersField = value;
            }
        }
        
        public int[] SubjectIDs {
            get {
                return this.subjectIDsField;
            }
            set {
                this.subjectIDsField = value;
            }
        }
        
        public int[] NotSubjectIDs {
            get {
                return this.notSubjectIDsField;
            }
            set {
                this.notSubjectIDsField = value;
            }
        }
        
        public int[] QuestionFilters {
            get {
                return this.questionFiltersField;
            }
            set {
                this.questionFiltersField = value;
            }
        }
        
        public int[] SubjectStatus {
            get {
                return this.subjectStatusField;
            }
            set {
                this.subjectStatusField = value;
            }
        }
        
        public bool WithSurveyorComments {
            get {
                return this.withSurveyorCommentsField;
            }
            set {
                this.withSurveyorCommentsField = value;
            }
        }
        
        public bool WithReviewerComments {
            get {
                return this.withReviewerCommentsField;
            }
            set {
                this.withReviewerCommentsField = value;
            }
        }
        
        public int[] QuestionIDs {
            get {
                return this.questionIDsField;
            }
            set {
                this.questionIDsField = value;
            }
        }
        
        public bool WithNotCompleted {
            get {
                return this.withNotCompletedField;
            }
            set {
                this.withNotCompletedField = value;
            }
        }
        
        public bool WithFiltered {
            get {
                return this.withFilteredField;
            }
            set {
                this.withFilteredField = value;
            }
        }
        
        public string[] UsersIDs {
            get {
                return this.usersIDsField;
            }
            set {
                this.usersIDsField = value;
            }
        }
        
        public int[] RoundIDs {
            get {
                return this.roundIDsField;
            }
            set {
                this.roundIDsField = value;
            }
        }
        
        public System.DateTime VisitStartStart {
            get {
                return this.visitStartStartField;
            }
            set {
                this.visitStartStartField = value;
            }
        }
        
        public System.DateTime VisitStartEnd {
            get {
                return this.visitStartEndField;
            }
            set {
                this.visitStartEndField = value;
            }
        }
        
        public System.DateTime VisitEndStart {
            get {
                return this.visitEndStartField;
            }
            set {
                this.visitEndStartField = value;
            }
        }
        
        public System.DateTime VisitEndEnd {
            get {
                return this.visitEndEndField;
            }
            set {
                this.visitEndEndField = value;
            }
        }
        
        public string[] ExtRefNums {
            get {
                return this.extRefNumsField;
            }
            set {
                this.extRefNumsField = value;
            }
        }
        
        public int[] ParentSubjectIDs {
            get {
                return this.parentSubjectIDsField;
            }
            set {
                this.parentSubjectIDsField = value;
            }
        }
        
        public bool TestMode {
            get {
                return this.testModeField;
            }
            set {
                this.testModeField = value;
            }
        }
        
        public int[] GroupIDs {
            get {
                return this.groupIDsField;
            }
            set {
                this.groupIDsField = value;
            }
        }
        
        public bool IsFiltered {
            get {
                return this.isFilteredField;
            }
            set {
                this.isFilteredField = value;
            }
        }
        
        public bool IsCompleted {
            get {
                return this.isCompletedField;
            }
            set {
                this.isCompletedField = value;
            }
        }
        
        public string SubjStoreID {
            get {
                return this.subjStoreIDField;
            }
            set {
                this.subjStoreIDField = value;
            }
        }
        
        public string SubSubjStoreID {
            get {
                return this.subSubjStoreIDField;
            }
            set {
                this.subSubjStoreIDField = value;
            }
        }
        
        public string UserUnique {
            get {
                return this.userUniqueField;
            }
            set {
                this.userUniqueField = value;
            }
        }
        
        public int LocationStoreID {
            get {
                return this.locationStoreIDField;
            }
            set {
                this.locationStoreIDField = value;
            }
        }
        
        public int[] LocationIDs {
            get {
                return this.locationIDsField;
            }
            set {
                this.locationIDsField = value;
            }
        }
        
        public bool HasQAScore {
            get {
                return this.hasQAScoreField;
            }
            set {
                this.hasQAScoreField = value;
            }
        }
        
        public bool HasExtRefNum {
            get {
                return this.hasExtRefNumField;
            }
            set {
                this.hasExtRefNumField = value;
            }
        }
        
        public bool SubjectDataEqualsStatus {
            get {
                return this.subjectDataEqualsStatusField;
            }
            set {
                this.subjectDataEqualsStatusField = value;
            }
        }
        
        public string[] NotSubjectData {
            get {
                return this.notSubjectDataField;
            }
            set {
                this.notSubjectDataField = value;
            }
        }
        
        public bool CheckQAResponsibleList {
            get {
                return this.checkQAResponsibleListField;
            }
            set {
                this.checkQAResponsibleListField = value;
            }
        }
        
        public LocationFieldFilterWire[] LocationFields {
            get {
                return this.locationFieldsField;
            }
            set {
                this.locationFieldsField = value;
            }
        }
    }
}

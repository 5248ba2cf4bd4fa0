namespace SurveyToGo.WebServices.Services.DBMain
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class ResultAttachmentWireEx
    {
        
        private System.DateTime visitStartField;
        
        private int locationIDField;
        
        private int attachIDField;
        
        private int subjectIDField;
        
        private byte[] dataField;
        
        private int typeField;
        
        private System.Guid surveyIDField;
        
        private int idxField;
        
        private int questionIDField;
        
        private string nameField;
        
        private string subjectDataField;
        
        private System.DateTime resultCreatedField;
        
        private string descriptionField;
        
        private int sizeField;
        
        private bool dataTooBigField;
        
        private string imageUrlField;
        
        private string mimeTypeField;
        
        private int flagsField;
        
        private int iterationIdxField;
        
        public System.DateTime VisitStart
        {
            get
            {
                return this.visitStartField;
            }
            set
            {
                this.visitStartField = value;
            }
        }
        
        public int LocationID
        {
            get
            {
                return this.locationIDField;
            }
            set
            {
                this.locationIDField = value;
            }
        }
        
        public int AttachID
        {
            get
            {
                return this.attachIDField;
            }
            set
            {
                this.attachIDField = value;
            }
        }
        
        public int SubjectID
        {
            get
            {
                return this.subjectIDField;
            }
            set
            {
                this.subjectIDField = value;
            }
        }
        
        [XmlElement(DataType="base64Binary")]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        public int Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        public System.Guid SurveyID
        {
            get
            {
                return this.surveyIDField;
            }
            set
            {
                this.surveyIDField = value;
            }
        }
        
        public int Idx
        {
            get
            {
                return this.idxField;
            }
            set
            {
                this.idxField = value;
            }
        }
        
        public int QuestionID
        {
            get
            {
                return this.questionIDField;
            }
            set
            {
                this.questionIDField = value;
            }
        }
        
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        public string SubjectData
        {
            get
            {
                return this.subjectDataField;
            }
            set
            {
                this.subjectDataField = value;
            }
        }
        
        public System.DateTime ResultCreated
        {
            get
            {
                return this.resultCreatedField;
            }
            set
            {
                this.resultCreatedField = value;
            }
        }
        
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        public int Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }
        
        public bool DataTooBig
        {
            get
            {
                return this.dataTooBigField;
            }
            set
            {
                this.dataTooBigField = value;
            }
        }
        
        public string ImageUrl
        {
            get
            {
                return this.imageUrlField;
            }
            set
            {
                this.imageUrlField = value;
            }
        }
        
        public string MimeType
        {
            get
            {
                return this.mimeTypeField;
            }
            set
            {
                this.mimeTypeField = value;
            }
        }
        
        public int Flags
        {
            get
            {
                return this.flagsField;
            }
            set
            {
                this.flagsField = value;
            }
        }
        
        public int IterationIdx
        {
            get
            {
                return this.iterationIdxField;
            }
            set
            {
                this.iterationIdxField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class ResultAttachmentWire
    {
        
        private int attachIDField;
        
        private int subjectIDField;
        
        private byte[] dataField;
        
        private int typeField;
        
        private System.Guid surveyIDField;
        
        private int idxField;
        
        private string nameField;
        
        private int questionIDField;
        
        private int flagsField;
        
        private string descriptionField;
        
        private bool isCompleteField;
        
        private int sizeField;
        
        private bool dataTooBigField;
        
        private string mimeTypeField;
        
        private int iterationIdxField;
        
        public int AttachID
        {
            get
            {
                return this.attachIDField;
            }
            set
            {
                this.attachIDField = value;
            }
        }
        
        public int SubjectID
        {
            get
            {
                return this.subjectIDField;
            }
            set
            {
                this.subjectIDField = value;
            }
        }
        
        [XmlElement(DataType="base64Binary")]
        public byte[] Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        public int Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        public System.Guid SurveyID
        {
            get
            {
                return this.surveyIDField;
            }
            set
            {
                this.surveyIDField = value;
            }
        }
        
        public int Idx
        {
            get
            {
                return this.idxField;
            }
            set
            {
                this.idxField = value;
            }
        }
        
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        public int QuestionID
        {
            get
            {
                return this.questionIDField;
            }
            set
            {
                this.questionIDField = value;
            }
        }
        
        public int Flags
        {
            get
            {
                return this.flagsField;
            }
            set
            {
                this.flagsField = value;
            }
        }
        
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        public bool IsComplete
        {
            get
            {
                return this.isCompleteField;
            }
            set
            {
                this.isCompleteField = value;
            }
        }
        
        public int Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }
        
        public bool DataTooBig
        {
            get
            {
                return this.dataTooBigField;
            }
            set
            {
                this.dataTooBigField = value;
            }
        }
        
        public string MimeType
        {
            get
            {
                return this.mimeTypeField;
            }
            set
            {
                this.mimeTypeField = value;
            }
        }
        
        public int IterationIdx
        {
            get
            {
                return this.iterationIdxField;
            }
            set
            {
                this.iterationIdxField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class ResultAttachmentUpdateWire
    {
        
        private eResultAttachmentAnswerUpdate maskField;
        
        private string newDescriptionField;
        
        private string descriptionField;
        
        private int newQuestionIDField;
        
        private string attachmentNameField;
        
        private int subjectIDField;
        
        private int resultAttachmentIDField;
        
        private int oldFlagsField;
        
        private int flagsField;
        
        private string newAttachmentNameField;
        
        private int questionIDField;
        
        public eResultAttachmentAnswerUpdate Mask
        {
            get
            {
                return this.maskField;
            }
            set
            {
                this.maskField = value;
            }
        }
        
        public string NewDescription
        {
            get
            {
                return this.newDescriptionField;
            }
            set
            {
                this.newDescriptionField = value;
            }
        }
        
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        public int NewQuestionID
        {
            get
            {
                return this.newQuestionIDField;
            }
            set
            {
                this.newQuestionIDField = value;
            }
        }
        
        public string AttachmentName
        {
            get
            {
                return this.attachmentNameField;
            }
            set
            {
                this.attachmentNameField = value;
            }
        }
        
        public int SubjectID
        {
            get
            {
                return this.subjectIDField;
            }
            set
            {
                this.subjectIDField = value;
            }
        }
        
        public int ResultAttachmentID
        {
            get
            {
                return this.resultAttachmentIDField;
            }
            set
            {
                this.resultAttachmentIDField = value;
            }
        }

        public int OldFlags
        {
            get
            {
                return this.oldFlagsField;
            }
            set
            {
                this.oldFlagsField = value;
            }
        }

        public int Flags
        {
            get
            {
                return this.flagsField;
            }
            set
            {
                this.flagsField = value;
            }
        }
        
        public string NewAttachmentName
        {
            get
            {
                return this.newAttachmentNameField;
            }
            set
            {
                this.newAttachmentNameField = value;
            }
        }
        
        public int QuestionID
        {
            get
            {
                return this.questionIDField;
            }
            set
            {
                this.questionIDField = value;
            }
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class SubjectInfo
    {
        
        private eSubjectInfoMask maskField;
        
        private string subjectDataField;
        
        private int subjectStatusField;
        
        private string reviewerCommentField;
        
        private SubjectAnswerUpdateWire[] answersField;
        
        private ResultAttachmentUpdateWire[] attachmentsField;
        
        private int subjectIDField;
        
        private int roundIDField;
        
        private System.DateTime visitStartField;
        
        private System.DateTime visitEndField;
        
        private int locationIDField;
        
        private bool testField;
        
        private string extRefNumField;
        
        private double qAScoreField;
        
        private string freeScenarioNameField;
        
        private System.Guid surveyorIDField;

        private string internalCommentField;

        private bool qAManualCalcField;

        private int[] newBucketIDsField;

        public eSubjectInfoMask Mask
        {
            get
            {
                return this.maskField;
            }
            set
            {
                this.maskField = value;
            }
        }
        
        public string SubjectData
        {
            get
            {
                return this.subjectDataField;
            }
            set
            {
                this.subjectDataField = value;
            }
        }
        
        public int SubjectStatus
        {
            get
            {
                return this.subjectStatusField;
            }
            set
            {
                this.subjectStatusField = value;
            }
        }
        
        public string ReviewerComment
        {
            get
            {
                return this.reviewerCommentField;
            }
            set
            {
                this.reviewerCommentField = value;
            }
        }
        
        public SubjectAnswerUpdateWire[] Answers
        {
            get
            {
                return this.answersField;
            }
            set
            {
                this.answersField = value;
            }
        }
        
        public ResultAttachmentUpdateWire[] Attachments
        {
            get
            {
                return this.attachmentsField;
            }
            set
            {
                this.attachmentsField = value;
            }
        }
        
        public int SubjectID
        {
            get
            {
                return this.subjectIDField;
            }
            set
            {
                this.subjectIDField = value;
            }
        }
        
        public int RoundID
        {
            get
            {
                return this.roundIDField;
            }
            set
            {
                this.roundIDField = value;
            }
        }
        
        public System.DateTime VisitStart
        {
            get
            {
                return this.visitStartField;
            }
            set
            {
                this.visitStartField = value;
            }
        }
        
        public System.DateTime VisitEnd
        {
            get
            {
                return this.visitEndField;
            }
            set
            {
                this.visitEndField = value;
            }
        }
        
        public int LocationID
        {
            get
            {
                return this.locationIDField;
            }
            set
            {
                this.locationIDField = value;
            }
        }
        
        public bool Test
        {
            get
            {
                return this.testField;
            }
            set
            {
                this.testField = value;
            }
        }
        
        public string ExtRefNum
        {
            get
            {
                return this.extRefNumField;
            }
            set
            {
                this.extRefNumField = value;
            }
        }
        
        public double QAScore
        {
            get
            {
                return this.qAScoreField;
            }
            set
            {
                this.qAScoreField = value;
            }
        }
        
        public string FreeScenarioName
        {
            get
            {
                return this.freeScenarioNameField;
            }
            set
            {
                this.freeScenarioNameField = value;
            }
        }
        
        public System.Guid SurveyorID
        {
            get
            {
                return this.surveyorIDField;
            }
            set
            {
                this.surveyorIDField = value;
            }
        }

        public string InternalComment
        {
            get
            {
                return this.internalCommentField;
            }
            set
            {
                this.internalCommentField = value;
            }
        }

        public bool QAManualCalc
        {
            get
            {
                return this.qAManualCalcField;
            }
            set
            {
                this.qAManualCalcField = value;
            }
        }

        public int[] NewBucketIDs
        {
            get
            {
                return this.newBucketIDsField;
            }
            set
            {
                this.newBucketIDsField = value;
            }
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class SubjectAnswerUpdateWire
    {
        
        private eSubjectAnswerUpdate maskField;
        
        private int subjectIDField;
        
        private int questionIDField;
        
        private int questionIdxField;
        
        private string dataField;
        
        private string additionalDataField;
        
        private bool deleteField;
        
        private int flagsField;

        private bool isNullAnswerField;

        private eAnswerType answerTypeField;

        private int itertionIdxField;

        private int scaleIDField;

        private int topicScaleIDField;

        private string oldValueField;

        private string newValueField;

        private string oldDataField;

        private string oldCommentField;

        private string newCommentField;

        public eSubjectAnswerUpdate Mask
        {
            get
            {
                return this.maskField;
            }
            set
            {
                this.maskField = value;
            }
        }
        
        public int SubjectID
        {
            get
            {
                return this.subjectIDField;
            }
            set
            {
                this.subjectIDField = value;
            }
        }
        
        public int QuestionID
        {
            get
            {
                return this.questionIDField;
            }
            set
            {
                this.questionIDField = value;
            }
        }
        
        public int QuestionIdx
        {
            get
            {
                return this.questionIdxField;
            }
            set
            {
                this.questionIdxField = value;
            }
        }
        
        public string Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
        
        public string AdditionalData
        {
            get
            {
                return this.additionalDataField;
            }
            set
            {
                this.additionalDataField = value;
            }
        }
        
        public bool Delete
        {
            get
            {
                return this.deleteField;
            }
            set
            {
                this.deleteField = value;
            }
        }
        
        public int Flags
        {
            get
            {
                return this.flagsField;
            }
            set
            {
                this.flagsField = value;
            }
        }

        public bool IsNullAnswer
        {
            get
            {
                return this.isNullAnswerField;
            }
            set
            {
                this.isNullAnswerField = value;
            }
        }
        
        public eAnswerType AnswerType
        {
            get
            {
                return this.answerTypeField;
            }
            set
            {
                this.answerTypeField = value;
            }
        }

        public int ItertionIdx
        {
            get
            {
                return this.itertionIdxField;
            }
            set
            {
                this.itertionIdxField = value;
            }
        }

        public int ScaleID
        {
            get
            {
                return this.scaleIDField;
            }
            set
            {
                this.scaleIDField = value;
            }
        }

        public int TopicScaleID
        {
            get
            {
                return this.topicScaleIDField;
            }
            set
            {
                this.topicScaleIDField = value;
            }
        }

        public string OldValue
        {
            get
            {
                return this.oldValueField;
            }
            set
            {
                this.oldValueField = value;
            }
        }

        public string NewValue
        {
            get
            {
                return this.newValueField;
            }
            set
            {
                this.newValueField = value;
            }
        }
        
        public string OldData
        {
            get
            {
                return this.oldDataField;
            }
            set
            {
                this.oldDataField = value;
            }
        }

        public string OldComment
        {
            get
            {
                return this.oldCommentField;
            }
            set
            {
                this.oldCommentField = value;
            }
        }

        public string NewComment
        {
            get
            {
                return this.newCommentField;
            }
            set
            {
                this.newCommentField = value;
            }
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class SubjectStatusWire
    {
        
        private int subjectIDField;
        
        private int statusField;
        
        public int SubjectID
        {
            get
            {
                return this.subjectIDField;
            }
            set
            {
                this.subjectIDField = value;
            }
        }
        
        public int Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class SurveyServerDataWire
    {
        
        private string sTGVersionField;
        
        private int versionField;
        
        private System.DateTime timeModifiedField;
        
        private System.DateTime timeCreatedField;
        
        private System.DateTime timeSealedField;
        
        private bool sealedField;
        
        private byte modeField;
        
        public string STGVersion
        {
            get
            {
                return this.sTGVersionField;
            }
            set
            {
                this.sTGVersionField = value;
            }
        }
        
        public int Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
        
        public System.DateTime TimeModified
        {
            get
            {
                return this.timeModifiedField;
            }
            set
            {
                this.timeModifiedField = value;
            }
        }
        
        public System.DateTime TimeCreated
        {
            get
            {
                return this.timeCreatedField;
            }
            set
            {
                this.timeCreatedField = value;
            }
        }
        
        public System.DateTime TimeSealed
        {
            get
            {
                return this.timeSealedField;
            }
            set
            {
                this.timeSealedField = value;
            }
        }
        
        public bool Sealed
        {
            get
            {
                return this.sealedField;
            }
            set
            {
                this.sealedField = value;
            }
        }
        
        public byte Mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class FolderItemsFilterWire
    {
        
        private int folderIDField;
        
        private int[] itemTypesField;
        
        private int[] externalTypesField;
        
        private int externalSystemField;
        
        private eFolderItemFilterMask maskField;
        
        public int FolderID
        {
            get
            {
                return this.folderIDField;
            }
            set
            {
                this.folderIDField = value;
            }
        }
        
        public int[] ItemTypes
        {
            get
            {
                return this.itemTypesField;
            }
            set
            {
                this.itemTypesField = value;
            }
        }
        
        public int[] ExternalTypes
        {
            get
            {
                return this.externalTypesField;
            }
            set
            {
                this.externalTypesField = value;
            }
        }
        
        public int ExternalSystem
        {
            get
            {
                return this.externalSystemField;
            }
            set
            {
                this.externalSystemField = value;
            }
        }
        
        public eFolderItemFilterMask Mask
        {
            get
            {
                return this.maskField;
            }
            set
            {
                this.maskField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class FolderItemWire
    {
        private int folderIDField;
        
        private System.Guid itemIDField;
        
        private int itemTypeField;
        
        private int externalTypeField;
        
        private int externalSystemField;
        
        private string orgIDField;
        
        public int FolderID
        {
            get
            {
                return this.folderIDField;
            }
            set
            {
                this.folderIDField = value;
            }
        }
        
        public System.Guid ItemID
        {
            get
            {
                return this.itemIDField;
            }
            set
            {
                this.itemIDField = value;
            }
        }
        
        public int ItemType
        {
            get
            {
                return this.itemTypeField;
            }
            set
            {
                this.itemTypeField = value;
            }
        }
        
        public int ExternalType
        {
            get
            {
                return this.externalTypeField;
            }
            set
            {
                this.externalTypeField = value;
            }
        }
        
        public int ExternalSystem
        {
            get
            {
                return this.externalSystemField;
            }
            set
            {
                this.externalSystemField = value;
            }
        }
        
        public string OrgID {
            get {
                return this.orgIDField;
            }
            set {
                this.orgIDField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class LocationInfoWire
    {
        
        private int locationStoreIDField;
        
        private int[] locationIDsField;
        
        public int LocationStoreID
        {
            get
            {
                return this.locationStoreIDField;
            }
            set
            {
                this.locationStoreIDField = value;
            }
        }
        
        public int[] LocationIDs
        {
            get
            {
                return this.locationIDsField;
            }
            set
            {
                this.locationIDsField = value;
            }
        }
    }
    
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class MailData
    {
        
        private string sentToField;
        
        private System.DateTime sentAtField;
        
        private string subjectField;
        
        private string bodyField;
        
        private bool sentField;
        
        private bool errorField;
        
        private eSendMethod sendMethodField;
        
        private int smsCountField;
        
        private string errorMessageField;
        
        public string SentTo
        {
            get
            {
                return this.sentToField;
            }
            set
            {
                this.sentToField = value;
            }
        }
        
        public System.DateTime SentAt
        {
            get
            {
                return this.sentAtField;
            }
            set
            {
                this.sentAtField = value;
            }
        }
        
        public string Subject
        {
            get
            {
                return this.subjectField;
            }
            set
            {
                this.subjectField = value;
            }
        }
        
        public string Body
        {
            get
            {
                return this.bodyField;
            }
            set
            {
                this.bodyField = value;
            }
        }
        
        public bool Sent
        {
            get
            {
                return this.sentField;
            }
            set
            {
                this.sentField = value;
            }
        }
        
        public bool Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
        
        public eSendMethod SendMethod
        {
            get
            {
                return this.sendMethodField;
            }
            set
            {
                this.sendMethodField = value;
            }
        }
        
        public int SmsCount
        {
            get
            {
                return this.smsCountField;
            }
            set
            {
                this.smsCountField = value;
            }
        }
        
        public string ErrorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class FeatureItemWire
    {
        
        private string orgIDField;
        
        private string extRefNumField;
        
        private int featureIDField;
        
        private bool accessibleField;
        
        public string OrgID
        {
            get
            {
                return this.orgIDField;
            }
            set
            {
                this.orgIDField = value;
            }
        }
        
        public string ExtRefNum
        {
            get
            {
                return this.extRefNumField;
            }
            set
            {
                this.extRefNumField = value;
            }
        }
        
        public int FeatureID
        {
            get
            {
                return this.featureIDField;
            }
            set
            {
                this.featureIDField = value;
            }
        }
        
        public bool Accessible
        {
            get
            {
                return this.accessibleField;
            }
            set
            {
                this.accessibleField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class SurveyorPropsInfoWire
    {
        
        private int idField;
        
        private string propNameField;
        
        private string codeNameField;
        
        private int flagsField;
        
        private int propTypeField;
        
        private int valueListIDField;
        
        private short knownTypeField;
        
        private bool activeField;
        
        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        public string PropName
        {
            get
            {
                return this.propNameField;
            }
            set
            {
                this.propNameField = value;
            }
        }
        
        public string CodeName
        {
            get
            {
                return this.codeNameField;
            }
            set
            {
                this.codeNameField = value;
            }
        }

        public int Flags
        {
            get
            {
                return this.flagsField;
            }
            set
            {
                this.flagsField = value;
            }
        }
        
        public int PropType
        {
            get
            {
                return this.propTypeField;
            }
            set
            {
                this.propTypeField = value;
            }
        }
        
        public int ValueListID
        {
            get
            {
                return this.valueListIDField;
            }
            set
            {
                this.valueListIDField = value;
            }
        }
        
        public short KnownType
        {
            get
            {
                return this.knownTypeField;
            }
            set
            {
                this.knownTypeField = value;
            }
        }

        public bool Active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace="http://stg-services.example/STG_WebServices")]
    public class LocationPropsInfoWire
    {
        
        private int idField;
        
        private string propNameField;
        
        private string codeNameField;
        
        private int flagsField;
        
        private int propTypeField;
        
        private int valueListIDField;
        
        private short knownTypeField;
        
        private bool activeField;
        
        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        public string PropName
        {
            get
            {
                return this.propNameField;
            }
            set
            {
                this.propNameField = value;
            }
        }
        
        public string CodeName
        {
            get
            {
                return this.codeNameField;
            }
            set
            {
                this.codeNameField = value;
            }
        }
        
        public int Flags
        {
            get
            {
                return this.flagsField;
            }
            set
            {
                this.flagsField = value;
            }
        }
        
        public int PropType
        {
            get
            {
                return this.propTypeField;
            }
            set
            {
                this.propTypeField = value;
            }
        }
        
        public int ValueListID
        {
            get
            {
                return this.valueListIDField;
            }
            set
            {
                this.valueListIDField = value;
            }
        }
        
        public short KnownType
        {
            get
            {
                return this.knownTypeField;
            }
            set
            {
                this.knownTypeField = value;
            }
        }
        
        public bool Active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }
    }
}

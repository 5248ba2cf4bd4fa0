namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eVAnswerScoreDataCubeKnownColumns {
        
        /// <remarks/>
        Audit_DueDate,
        
        /// <remarks/>
        VisitID,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        ScoreType,
        
        /// <remarks/>
        IsSubScoreQuestion,
        
        /// <remarks/>
        SubScoreType,
        
        /// <remarks/>
        ANSCUBE_IS_BEST_SCORE,
        
        /// <remarks/>
        ExternalTitle,
        
        /// <remarks/>
        ANSCUBE_ANSWER_TITLE_ID,
        
        /// <remarks/>
        InternalTitle,
        
        /// <remarks/>
        InternalType,
        
        /// <remarks/>
        InternalStatus,
        
        /// <remarks/>
        InternalCorrect,
        
        /// <remarks/>
        ExternalStatus,
        
        /// <remarks/>
        HRL_ROL_ROL_NAME,
        
        /// <remarks/>
        ANSCUBE_ANSWER_ORDER_IN_RANKING,
        
        /// <remarks/>
        HRL_ROL_ROL_NUM,
        
        /// <remarks/>
        ANSWERSCORE_SCR_SCORE_NAME,
        
        /// <remarks/>
        SCORE_NAME,
        
        /// <remarks/>
        ANSWERSCORE_SCO_CATEGORIZED_GR_OUT_OF_SUBJECTS_SCORE,
        
        /// <remarks/>
        SUBJECT_NAME,
        
        /// <remarks/>
        ANSCUBE_ANSWER_TYPE,
        
        /// <remarks/>
        InternalRemoved,
        
        /// <remarks/>
        ExternalRemoved,
        
        /// <remarks/>
        ScoreSubjectMeasureActualValue,
        
        /// <remarks/>
        evPrevAnswerID,
        
        /// <remarks/>
        evQPhraseID,
        
        /// <remarks/>
        evQuestionID,
        
        /// <remarks/>
        evQuestionLanguageID,
        
        /// <remarks/>
        evAnswerStatus,
        
        /// <remarks/>
        evPhraseText,
        
        /// <remarks/>
        evChapterID,
        
        /// <remarks/>
        evSubjectID,
        
        /// <remarks/>
        evScoreType,
        
        /// <remarks/>
        evChapterText,
        
        /// <remarks/>
        evVideoTime,
        
        /// <remarks/>
        evAnswerID,
        
        /// <remarks/>
        evQuestionText,
        
        /// <remarks/>
        evExecutionDate,
        
        /// <remarks/>
        evLocationName,
        
        /// <remarks/>
        evSubjectText,
        
        /// <remarks/>
        evVideoMode,
        
        /// <remarks/>
        Score,
        
        /// <remarks/>
        eQuestionOrder,
        
        /// <remarks/>
        eQuestionSubCategory,
        
        /// <remarks/>
        eAnswerCode,
        
        /// <remarks/>
        eAnswerText,
        
        /// <remarks/>
        eQuestionShortID,
        
        /// <remarks/>
        eAnswerValue,
        
        /// <remarks/>
        eAnswerScore,
        
        /// <remarks/>
        eQuestionCategory,
        
        /// <remarks/>
        eAnswerSpecialCode,
        
        /// <remarks/>
        eAnswerIntCode,
        
        /// <remarks/>
        eChapterNameTrans,
        
        /// <remarks/>
        eAnswerNameTrans,
        
        /// <remarks/>
        eQuestionShortIDName,
        
        /// <remarks/>
        eExecutionEntityFlags,
        
        /// <remarks/>
        eExecutionEntityName,
        
        /// <remarks/>
        eQuestionNameTrans,
        
        /// <remarks/>
        eCategoryExecutionEntityCode,
        
        /// <remarks/>
        TotalAvailableScore,
        
        /// <remarks/>
        MainQuestionScoreN,
        
        /// <remarks/>
        ScoreNumber,
        
        /// <remarks/>
        SurveyIsValid,
        
        /// <remarks/>
        QuestionIsValid,
        
        /// <remarks/>
        Subject,
    }
}

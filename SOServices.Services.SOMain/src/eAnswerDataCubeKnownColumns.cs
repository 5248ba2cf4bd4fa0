namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eAnswerDataCubeKnownColumns {
        
        /// <remarks/>
        VisitID,
        
        /// <remarks/>
        QuestionID,
        
        /// <remarks/>
        QualitativeScore,
        
        /// <remarks/>
        PeriodIndex,
        
        /// <remarks/>
        QuestionIDNum,
        
        /// <remarks/>
        QuestionnarierID,
        
        /// <remarks/>
        RoundID,
        
        /// <remarks/>
        SubjectMeasureID,
        
        /// <remarks/>
        SubjectMeasureTitle,
        
        /// <remarks/>
        RoundName,
        
        /// <remarks/>
        QuestionnaireMeasureActualValue,
        
        /// <remarks/>
        ScoreSubjectMeasureActualValue,
        
        /// <remarks/>
        Questionnarier,
        
        /// <remarks/>
        QuestionnaireCompleted,
        
        /// <remarks/>
        QuestionnaireID,
        
        /// <remarks/>
        ChapterID,
        
        /// <remarks/>
        QuestionGroupingStructMeasureID,
        
        /// <remarks/>
        AnswerMaximumScore,
        
        /// <remarks/>
        AnswerRank,
        
        /// <remarks/>
        FullGroupPath,
        
        /// <remarks/>
        QuestionPosition,
        
        /// <remarks/>
        ChapterText,
        
        /// <remarks/>
        QuestionText,
        
        /// <remarks/>
        QuestionTitle,
        
        /// <remarks/>
        RelevantForPerfGrid,
        
        /// <remarks/>
        RelevantForQScore,
        
        /// <remarks/>
        ReportOrder,
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        Chapter,
        
        /// <remarks/>
        ID,
        
        /// <remarks/>
        Flags,
        
        /// <remarks/>
        MaxScore,
        
        /// <remarks/>
        QuestionType,
        
        /// <remarks/>
        FullChapter,
        
        /// <remarks/>
        AnswerID,
        
        /// <remarks/>
        int_code,
        
        /// <remarks/>
        text,
        
        /// <remarks/>
        short_id,
        
        /// <remarks/>
        category,
        
        /// <remarks/>
        respondent_id,
        
        /// <remarks/>
        status,
        
        /// <remarks/>
        sentiment,
        
        /// <remarks/>
        is_deleted,
        
        /// <remarks/>
        level_name,
        
        /// <remarks/>
        LocationID,
        
        /// <remarks/>
        ShortQuestionID,
        
        /// <remarks/>
        QuestionChapter,
        
        /// <remarks/>
        FullGlobalAnswer,
        
        /// <remarks/>
        Answer,
        
        /// <remarks/>
        ExecutionMask,
        
        /// <remarks/>
        QuestionId,
        
        /// <remarks/>
        QuestionFullChapter,
        
        /// <remarks/>
        QuestionOrder,
        
        /// <remarks/>
        QuestionIndex,
        
        /// <remarks/>
        QuestionFlags,
    }
}

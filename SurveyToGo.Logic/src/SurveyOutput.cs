/*
 * Renders either a survey's question structure or one subject's answers to it as text, by filling
 * composite format templates supplied by the caller. GetResultText joins a visit header, an
 * optional score table, the main answer table and an optional QA table into one observation;
 * GetSurveyText joins the main and QA question tables, with answer options, into one survey
 * listing. Both walk the chapter tree recursively from a start chapter. They skip chapters and
 * questions according to the QA-only, do-not-review and do-not-show-to-surveyor flags, and render
 * each iterated sub-chapter once per iteration. Question, topic, answer and instruction text goes
 * through an EncodeString delegate before it is inserted. The nested classes hold the templates
 * and the on/off switches.
 */
namespace SurveyToGo.Logic
{
    using System;
    using System.Text;
    using System.Data;

    public static class SurveyOutput
    {
        /// <summary>
        /// Returns the observation associated with 'inSubject', in a certain 'format'.
        /// </summary>
        /// <param name="inSubject">Subject to render.</param>
        /// <param name="inFormat">Format in which to render the observation.</param>
        /// <param name="inParams">Output params that take affect.</param>
        /// <returns></returns>
        public static string GetResultText(int? inSubjectIDToShow, Survey inSurvey, Subject inSubject, ObservationFormat inFormat, ResultOutputParams inParams, string inSurveyorName)
        { 
            // lReturnString is set only as the last step of the try block, so an exception thrown
            // anywhere before that returns the empty string.
            string lReturnString = string.Empty;
            string lTempString = string.Empty;
            string lAllScoresText = string.Empty;
            string lVisitXml = string.Empty;
            string lQAAnswerText = string.Empty;
            string lMainAnswerText = string.Empty;

            int lSubjectIDToShow;
            // A null inSubjectIDToShow means the subject's own ID is shown; a caller may pass
            // another ID, and a final value of -1 is shown as "-".
            if (!inSubjectIDToShow.HasValue)
            {
                lSubjectIDToShow = inSubject.ID;
            }
            else
            {
                lSubjectIDToShow = inSubjectIDToShow.Value;
            }
            try
            {
                // When the format has no encoder, DefaultEncoder is used, which returns its input
                // unchanged. Chapter names, status text, header fields and score labels are not
                // passed through the encoder.
                EncodeString lStringEncoder = inFormat.StringEncoder == null? new EncodeString(DefaultEncoder) : inFormat.StringEncoder;

                /* Get answer xml */
                if (inSurvey != null && inSurvey.RootChapter != null)
                {
                    Chapter lRootChapter = inSurvey.RootChapter;
                    StringBuilder lMainAnswerTableSB = new StringBuilder();
                    // The root chapter is rendered with inShowQAChapters false, so every QA-only
                    // chapter and its whole subtree is left out of the main table. An iteration ID
                    // of -1 means the walk starts outside any iteration.
                    BuildChapterQuestionsAndAnswers(inSubject, 
                                                    lMainAnswerTableSB, 
                                                    inFormat.QuestionTable, lRootChapter, 
                                                    false, 
                                                    inParams.ShowDoNotReview, 
                                                    inParams.ShowDoNotShowSurveyor, 
                                                    -1,
                                                    inParams.OnlyRenderQuestionWithAnswers,
                                                    inParams.TextType,
                                                    lStringEncoder);

                    lMainAnswerTableSB.ToString();
                    // MainAnswerTable takes one item, {0}, which receives the concatenated chapter
                    // and question rows.
                    lMainAnswerText = string.Format(inFormat.MainAnswerTable, lMainAnswerTableSB.ToString());
                }

                /* Q/A test */
                if (inParams.ShowQASection && inSurvey != null)
                {
                    // Each QA chapter returned here is rendered as its own tree with
                    // inShowQAChapters true, and all of them are appended to one builder in the
                    // order returned. If there are none, the QA section stays empty.
                    Chapter[] lChapters = inSurvey.RootChapter.GetAllQAChapters(true);
                    if (lChapters != null && lChapters.Length>0)
                    {
                        StringBuilder lQAAnswerTableSB = new StringBuilder();

                        for (int i = 0; i < lChapters.Length; i++)
                        {
                            BuildChapterQuestionsAndAnswers(inSubject, 
                                                            lQAAnswerTableSB, 
                                                            inFormat.QuestionTable, 
                                                            lChapters[i], 
                                                            true, 
                                                            inParams.ShowDoNotReview, 
                                                            inParams.ShowDoNotShowSurveyor, 
                                                            -1,
                                                            inParams.OnlyRenderQuestionWithAnswers,
                                                            inParams.TextType,
                                                            lStringEncoder);
                        }
                        // QAAnswerTable takes {0}, the rows of every QA chapter.
                        lQAAnswerText = string.Format(inFormat.QAAnswerTable, lQAAnswerTableSB.ToString()); 
                    }
                    else
                    {
                        lQAAnswerText = string.Empty;
                    }
                }
                else
                {
                    lQAAnswerText = string.Empty;
                }

                /* Get scores data */
                if (inParams.ShowScores)
                {
                    // Scores come as a matrix with a label column first; a null or row-less table
                    // leaves the scores section empty, as does ShowScores being false, because
                    // lAllScoresText starts empty.
                    DataTable lScoreData = Subject.GetScoresAsMatrix(inSurvey, inSubject);
                    if (lScoreData != null && lScoreData.Rows.Count > 0)
                    {
                        StringBuilder lScoreDataSBHeader = new StringBuilder();
                        StringBuilder lScoreDataSB = new StringBuilder();

                        // The header and body are built into separate builders so ScoreTable can
                        // place them as {0} and {1}.
                        BuildScoreTable(inFormat.ScoresTable, lScoreDataSBHeader, lScoreDataSB, lScoreData);

                        lAllScoresText = string.Format(inFormat.ScoreTable, lScoreDataSBHeader.ToString(), lScoreDataSB.ToString());
                    }
                    else
                    {
                        lAllScoresText = string.Empty;
                    }
                }
                string lStatusText = string.Empty;
                // UseHebrew only decides which status text lookup is used for the subject's status
                // code.
                if (inParams.UseHebrew)
                {
                    lStatusText = Subject.GetSubjectStatusTextHeb((int)inSubject.Status);
                }
                else
                {
                    lStatusText = Subject.GetSubjectStatusTextEng((int)inSubject.Status);
                }
                // An empty status text becomes "-". ObservationHeaderTable then receives {0}
                // status, {1} visit start, {2} survey name, {3} visit end, {4} OrigUTCMins divided
                // by 60, {5} upload time, {6} external reference, {7} surveyor name (the subject's
                // own when inSurveyorName is null or empty), {8} and {9} the two device indexes,
                // {10} location ID or empty when not positive, {11} task ID or empty when -1, and
                // {12} submit time.
                if (lStatusText == string.Empty)
                {
                    lStatusText = "-";
                }

                /* Build visit output */
                lVisitXml = string.Format(inFormat.ObservationHeaderTable, lStatusText, inSubject.VisitStartOrTimeStamp, inSurvey.mName, inSubject.VisitEndOrSubmit,
                            inSubject.OrigUTCMins / 60, inSubject.UploadTime, inSubject.ExtRefNum, ((string.IsNullOrEmpty(inSurveyorName)) ? inSubject.SurveyorName : inSurveyorName), inSubject.GetDisplayDeviceIndex(),
                            inSubject.GetSurveyDisplayDeviceIndex(), (inSubject.LocationID > 0) ? inSubject.LocationID.ToString() : string.Empty,
                             (inSubject.TaskID != -1) ? inSubject.TaskID.ToString () : string.Empty , inSubject.SubmitTime);

                /* Build full observation output */
                string lSubjectIDToShowText = lSubjectIDToShow == -1 ? "-" : lSubjectIDToShow.ToString();
                // Observation takes {0} the subject ID text, {1} the header, {2} the scores, {3}
                // the main answers, {4} the QA answers and {5} the footer. Sections that were not
                // produced arrive as empty strings.
                lReturnString = string.Format(inFormat.Observation, lSubjectIDToShowText, lVisitXml, lAllScoresText, lMainAnswerText, lQAAnswerText, inFormat.Footer);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return lReturnString;
        }

        /// <summary>
        /// Returns the structure of 'inSurvey', in a certain 'format'.
        /// </summary>
        /// <param name="inSurvey">Survey structure to render.</param>
        /// <param name="inFormat">Format in which to render the survey.</param>
        /// <param name="inParams">Output params that take affect.</param>
        /// <returns></returns>
        public static string GetSurveyText(Survey inSurvey, SurveyFormat inFormat, SurveyOutputParams inParams)
        {
            // The survey listing is finally written into inFormat.Survey, with {0} the survey
            // name, {1} the main question table, {2} the QA question table and {3} the footer. It
            // is empty if any step throws.
            string lReturnString = string.Empty;
            string lAllScoresText=string.Empty;
            string lVisitText=string.Empty;
            string lVisitXml=string.Empty;
            string lQAAnswerText=string.Empty;
            string lMainAnswerText=string.Empty;
            try
            {
                // An identity encoder is used when none is given, as in GetResultText.
                EncodeString lStringEncoder = inFormat.StringEncoder == null ? new EncodeString(DefaultEncoder) : inFormat.StringEncoder;

                /* Get answer xml */
                if (inSurvey != null && inSurvey.RootChapter != null)
                {
                    Chapter lRootChapter = inSurvey.RootChapter;
                    StringBuilder lMainAnswerTableSB = new StringBuilder();
                    // QA-only chapters are excluded from the main table by passing false, and -1
                    // starts the walk outside any iteration.
                    BuildChapterQuestions(lMainAnswerTableSB, inFormat.QuestionTable, lRootChapter, false, inParams.ShowDoNotReview, inParams.ShowDoNotShowSurveyor, -1, inParams.TextType, lStringEncoder);
                    lMainAnswerTableSB.ToString();
                    lMainAnswerText = string.Format(inFormat.MainAnswerTable, lMainAnswerTableSB.ToString());
                }

                /* Q/A test */
                if (inParams.ShowQASection && inSurvey!=null)
                {
                    // Each QA chapter is rendered as a separate tree, with the QA flag set, into
                    // one shared builder.
                    Chapter[] lChapters = inSurvey.RootChapter.GetAllQAChapters(true);
                    if (lChapters != null && lChapters.Length > 0)
                    {
                        StringBuilder lQAAnswerTableSB = new StringBuilder();

                        for (int i = 0; i < lChapters.Length; i++)
                        {
                            BuildChapterQuestions(lQAAnswerTableSB, inFormat.QuestionTable, lChapters[i], true, inParams.ShowDoNotReview, inParams.ShowDoNotShowSurveyor, -1, inParams.TextType, lStringEncoder);
                        }
                        lQAAnswerText = string.Format(inFormat.QAAnswerTable, lQAAnswerTableSB.ToString());
                    }
                    else
                    {
                        lQAAnswerText = string.Empty;
                    }
                }
                else
                {
                    lQAAnswerText = string.Empty;
                }

                /* Build full survey output */
                lReturnString=string.Format(inFormat.Survey,
                                                                inSurvey.mName,
                                                                lMainAnswerText,
                                                                lQAAnswerText,
                                                                inFormat.Footer);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return lReturnString;
        }

        /// <summary>
        /// Build the chapter question list recursively.
        /// </summary>
        /// <param name="inSB">StringBuilder to append the template to.</param>
        /// <param name="inFormat">The format as a collection of strings.</param>
        /// <param name="inChapter">Parent chapter.</param>        
        private static void BuildChapterQuestionsAndAnswers(Subject inSubject, 
                                                            StringBuilder inSB, 
                                                            QuestionTableFormat inFormat, 
                                                            Chapter inChapter, 
                                                            bool inShowQAChapters,
                                                            bool inShowDoNotReview,
                                                            bool inShowDoNotShowSurveyor,
                                                            int inIterationID,
                                                            bool inOnlyRenderQuestionWithAnswers,
                                                            eTextType inTextType,
                                                            EncodeString inEncoder)
        {
            // Make sure parent chapter is not null and we do not have a QA chapter that should not be shown.
            if (inChapter != null)
            {
                // A chapter failing any of the three flag checks is dropped together with its
                // questions and all its sub-chapters, because the recursion sits inside these
                // checks.
                if (inShowQAChapters || !inChapter.QAOnly)
                {
                    if (inShowDoNotReview || !(inChapter.DoNotReview))
                    {
                        if (inShowDoNotShowSurveyor || !(inChapter.DoNotShowToSurveyor))
                        {
                            SubjectAnswer lAnswer;
                            Question lQuestion;
                            string lQuestionText;
                            string lAnswerText;

                            string lIterationName = string.Empty;
                            int lIterationNumber = -1;
                            // The iteration name and number found here for inIterationID are
                            // passed to GetQuestionText together with the ID.
                            Chapter.GetIterationDetails(inChapter, inIterationID, out lIterationName, out lIterationNumber);
                            if (inChapter.IsRoot == false)
                            {
                                // Chapter shading gets lighter with depth and is capped at 250.
                                // Depth 1 gives 100, hex "64", colour "646464"; depth 2 gives 150,
                                // "969696"; depth 4 and deeper give "fafafa". The "x2" format
                                // writes lowercase hex with at least two digits.
                                int lColor = Math.Min(250, (100 + 50 * (inChapter.Depth-1)));
                                string lColorStr = lColor.ToString("x2");
                                string lBgColor = string.Format("{0}{1}{2}", lColorStr, lColorStr, lColorStr);

                                // ChapterFormat takes {0} the six-digit grey and {1} the heading.
                                // The iteration's name is used only when an iteration ID is active
                                // and the chapter itself is iterated, so a plain sub-chapter
                                // inside an iteration shows its own name. The root chapter never
                                // gets a heading row.
                                inSB.AppendFormat(inFormat.ChapterFormat, 
                                                                        lBgColor,
                                                                        (inIterationID == -1 || !(inChapter.HasIteration)) ? inChapter.Name : inChapter.GetIterationName(inIterationID, string.Empty));
                                inSB.Append("\r\n");
                            }
                            // Questions are rendered in list order, each filtered again by its own
                            // do-not-review and do-not-show-to-surveyor flags.
                            for (int i = 0; i < inChapter.Questions.Count; i++)
                            {
                                lQuestion = inChapter.Questions[i];
                                if (inShowDoNotReview || !(lQuestion.DoNotReview))
                                {
                                    if (inShowDoNotShowSurveyor || !(lQuestion.DoNotShowToSurveyor))
                                    {
                                        lQuestionText = string.Empty;
                                        lAnswerText = string.Empty;
                                        // Outside an iteration the answer is looked up by question
                                        // ID alone; inside one, it is looked up by question ID and
                                        // iteration, so each pass over an iterated chapter shows
                                        // that pass's answers.
                                        if (inIterationID == -1)
                                        {
                                            lAnswer = inSubject.SubjectAnswers.GetAnswerByQuestionID(lQuestion.ID);
                                        }
                                        else
                                        {
                                            lAnswer = inSubject.SubjectAnswers.GetAnswerByQuestionIDAndIteration(lQuestion.ID, inIterationID);
                                        }

                                        // With OnlyRenderQuestionWithAnswers set, a question is
                                        // rendered only if its answer exists, is not a null answer
                                        // and is not empty. Otherwise every question that passed
                                        // the flags is rendered, even with no answer.
                                        if (!inOnlyRenderQuestionWithAnswers || (lAnswer != null && !lAnswer.IsNullAnswer && !lAnswer.IsEmpty()))
                                        {
                                            ShortSubjectAnswer[] lShortAnswers = null;
                                            if (lAnswer!=null)
                                            {
                                                // Short answers are built only when an answer
                                                // exists; otherwise lShortAnswers stays null when it
                                                // is handed to the topic lookup or join below.
                                                lShortAnswers = lQuestion.GetShortSubjectAnswers(false, inTextType, lAnswer, true, true, false);
                                            }
                                            // Question numbers are one-based: mIdx 0 gives "(1) "
                                            // followed by the encoded question text.
                                            lQuestionText = string.Format("({0}) {1}", (lQuestion.mIdx + 1), inEncoder(Question.GetQuestionText(inTextType, lQuestion, lIterationName, lIterationNumber, inIterationID)));
                                            // A topics question gets a heading row with an empty
                                            // answer column, then one TopicFormat row per topic.
                                            // Each topic's answer is picked from the short answers
                                            // by topic ID and numbered from Topic.Index + 1.
                                            if (lQuestion.IsTopicsQuestion && lQuestion.Topics.Count>0)
                                            {
                                                inSB.AppendFormat(inFormat.QuestionFormat, lQuestionText, string.Empty);
                                                foreach (Topic lTopic in lQuestion.Topics)
                                                {
                                                    lQuestionText = string.Format("({0}) {1}", (lTopic.Index + 1), inEncoder(Question.GetTopicText(inTextType, lTopic)));
                                                    lAnswerText = inEncoder(ShortSubjectAnswer.GetByTopicID(lShortAnswers, lTopic.ID));
                                                    inSB.AppendFormat(inFormat.TopicFormat, lQuestionText, lAnswerText);
                                                }
                                            }
                                            else
                                            {
                                                // Other questions show all their short answers
                                                // joined into one encoded string. Here
                                                // QuestionFormat is given two items, {0} question
                                                // text and {1} answer text.
                                                lAnswerText = inEncoder (ShortSubjectAnswer.JoinAnswers (lShortAnswers));
                                                inSB.AppendFormat(inFormat.QuestionFormat, lQuestionText, lAnswerText);
                                            }
                                            inSB.Append("\r\n");
                                        }
                                    }
                                }
                            }

                            // Sub-chapters are visited after this chapter's own questions. An
                            // iterated sub-chapter is rendered once for each ID from
                            // GetIterations; with IDs 3 and 7 it appears twice, headed by the
                            // names of iterations 3 and 7. A non-iterated sub-chapter inherits the
                            // current iteration ID.
                            foreach (Chapter lChap in inChapter.Chapters)
                            {
                                if (lChap.HasIteration)
                                {
                                    int[] lIterations = lChap.GetIterations();
                                    foreach (int lIteration in lIterations)
                                    {
                                        BuildChapterQuestionsAndAnswers(inSubject, inSB, inFormat, lChap, inShowQAChapters, inShowDoNotReview, inShowDoNotShowSurveyor, lIteration, inOnlyRenderQuestionWithAnswers, inTextType, inEncoder);
                                    }
                                }
                                else
                                {
                                    BuildChapterQuestionsAndAnswers(inSubject, inSB, inFormat, lChap, inShowQAChapters, inShowDoNotReview, inShowDoNotShowSurveyor, inIterationID, inOnlyRenderQuestionWithAnswers, inTextType, inEncoder);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Build the chapter question list recursively.
        /// </summary>
        /// <param name="inSB">StringBuilder to append the template to.</param>
        /// <param name="inFormat">The format as a collection of strings.</param>
        /// <param name="inChapter">Parent chapter.</param>        
        private static void BuildChapterQuestions(StringBuilder inSB, QuestionTableFormat inFormat, Chapter inChapter, bool inShowQAChapters, bool inShowDoNotReview, bool inShowDoNotShowSurveyor, int inIterationID, eTextType inTextType, EncodeString inEncoder)
        {
            // Make sure parent chapter is not null and we do not have a QA chapter that should not be shown.
            if (inChapter != null)
            {
                // Uses the same chapter filters as the answers walk; a chapter that fails one
                // drops its whole subtree.
                if (inShowQAChapters || !(inChapter.QAOnly))
                {
                    if (inShowDoNotReview || !(inChapter.DoNotReview))
                    {
                        if (inShowDoNotShowSurveyor || !(inChapter.DoNotShowToSurveyor))
                        {
                            Question lQuestion;
                            string lQuestionText;
                            string lAnswerText;
                            string lIterationName = string.Empty;
                            int lIterationNumber = -1;
                            Chapter.GetIterationDetails(inChapter, inIterationID, out lIterationName, out lIterationNumber);
                            // The same depth-based grey heading as in the answers walk; the root
                            // chapter gets none.
                            if (inChapter.IsRoot == false)
                            {
                                int lColor = Math.Min(250, (100 + 50 * (inChapter.Depth-1)));
                                string lColorStr = lColor.ToString("x2");
                                string lBgColor = string.Format("{0}{1}{2}", lColorStr, lColorStr, lColorStr);

                                inSB.AppendFormat(inFormat.ChapterFormat, 
                                                                        lBgColor,
                                                                        (inIterationID == -1 || !(inChapter.HasIteration)) ? inChapter.Name : inChapter.GetIterationName(inIterationID, string.Empty));
                                inSB.Append("\r\n");              
                            }
                            for (int i = 0; i < inChapter.Questions.Count; i++)
                            {
                                lQuestion = inChapter.Questions[i];
                                if (inShowDoNotReview || !(lQuestion.DoNotReview))
                                {
                                    if (inShowDoNotShowSurveyor || !(lQuestion.DoNotShowToSurveyor))
                                    {
                                        lQuestionText = string.Empty;
                                        lAnswerText = string.Empty;
                                        // For a question with answer options, every option's
                                        // encoded text is followed by AnswerDelimiter, including
                                        // the last. Options "Yes" and "No" with delimiter ", "
                                        // give "Yes, No, ".
                                        if (lQuestion.IsAnswersQuestion && lQuestion.Answers.Count > 0)
                                        {
                                            StringBuilder lSB = new StringBuilder();
                                            foreach (Answer lAnswer in lQuestion.Answers)
                                            {
                                                lSB.Append(inEncoder(Question.GetAnswerText(inTextType, lAnswer, null, false)));
                                                lSB.Append(inFormat.AnswerDelimiter);
                                            }
                                            lAnswerText = lSB.ToString(); 
                                        }

                                        // Numbering and text come from the same one-based scheme
                                        // as the answers walk, with the iteration details applied.
                                        lQuestionText = string.Format("({0}) {1}", (lQuestion.mIdx + 1), inEncoder(Question.GetQuestionText(inTextType, lQuestion, lIterationName, lIterationNumber, inIterationID)));
                                        // In this walk the question templates take three items:
                                        // {0} question text, {1} encoded instructions (empty in
                                        // QuestionFormat) and {2} the option list. A topics
                                        // question puts an empty {2} on its heading row.
                                        if (lQuestion.IsTopicsQuestion && lQuestion.Topics.Count > 0)
                                        {
                                            if (string.IsNullOrEmpty(lQuestion.Instructions))
                                            {
                                                inSB.AppendFormat(inFormat.QuestionFormat, lQuestionText, string.Empty, string.Empty);
                                            }
                                            else
                                            {
                                                inSB.AppendFormat(inFormat.QuestionFormatWithInstructions, lQuestionText, inEncoder(lQuestion.Instructions), string.Empty); 
                                            }
                                            // Every topic row repeats the question's full option
                                            // list as its answer column, because lAnswerText is
                                            // built once per question.
                                            foreach (Topic lTopic in lQuestion.Topics)
                                            {
                                                lQuestionText = string.Format("({0}) {1}", (lTopic.Index + 1), inEncoder(Question.GetTopicText(inTextType, lTopic)));
                                                inSB.AppendFormat(inFormat.TopicFormat, lQuestionText, lAnswerText);
                                            }
                                        }
                                        else
                                        {
                                            // QuestionFormatWithInstructions is chosen only when
                                            // the question has non-empty instructions.
                                            if (string.IsNullOrEmpty(lQuestion.Instructions))
                                            {
                                                inSB.AppendFormat(inFormat.QuestionFormat, lQuestionText, string.Empty, lAnswerText);
                                            }
                                            else
                                            {
                                                inSB.AppendFormat(inFormat.QuestionFormatWithInstructions, lQuestionText, inEncoder(lQuestion.Instructions), lAnswerText); 
                                            }
                                        }
                                        inSB.Append("\r\n");
                                    }
                                }
                            }

                            // Iterated sub-chapters are listed once per iteration ID, the same way
                            // as in the answers walk.
                            foreach (Chapter lChap in inChapter.Chapters)
                            {
                                if (lChap.HasIteration)
                                {
                                    int[] lIterations = lChap.GetIterations();
                                    foreach (int lIteration in lIterations)
                                    {
                                        BuildChapterQuestions(inSB, inFormat, lChap, inShowQAChapters, inShowDoNotReview, inShowDoNotShowSurveyor, lIteration, inTextType, inEncoder);
                                    }
                                }
                                else
                                {
                                    BuildChapterQuestions(inSB, inFormat, lChap, inShowQAChapters, inShowDoNotReview, inShowDoNotShowSurveyor, inIterationID, inTextType, inEncoder);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Return a formatted table containing scores.
        /// </summary>
        /// <param name="inSBHeader">StringBuilder to put the table header to.</param>
        /// <param name="inSBScores">StringBuilder to put the table scores to.</param>
        /// <param name="inData">Table data.</param>
        private static void BuildScoreTable(ScoresTableFormat inFormat, StringBuilder inSBHeader, StringBuilder inSBScores, DataTable inData)
        {
            // These indexes mark the last row and last column, which get the LastBody markers.
            // With 3 rows, only row 2 uses LastBodyRowStart and LastBodyRowEnd.
            int lMaxTotalRowIndex = inData.Rows.Count - 1;
            int lMaxTotalColumnIndex = inData.Columns.Count - 1;
            double lTempResult ;

            /* Build table header */
            foreach (DataColumn lCol in inData.Columns)
            {
                // There is one HeaderColumn item per column, with the column name as {0}, and no
                // row markers around them.
                inSBHeader.AppendFormat(inFormat.HeaderColumn, lCol.ColumnName);
            }

            /* Build table body */
            for (int i = 0; i < inData.Rows.Count ; i++)
            {
                if ( i == lMaxTotalRowIndex )
                {
                    inSBScores.Append(inFormat.LastBodyRowStart);
                }
                else
                {
                    inSBScores.Append(inFormat.BodyRowStart);
                }
                // ItemArray has one entry per column, so j reaches the same last index that the
                // column count gives.
                for (int j = 0; j < inData.Rows[i].ItemArray.Length ; j++)
                {
                    if (j == lMaxTotalColumnIndex)
                    {
                        inSBScores.Append(inFormat.LastBodyColumnStart);
                    }
                    else
                    {
                        inSBScores.Append(inFormat.BodyColumnStart);
                    }

                    if (j == 0)
                    {
                        // The first column is the row label. It is used as the format string
                        // itself, with one empty argument, so label text without braces is copied
                        // as is.
                        inSBScores.AppendFormat(inData.Rows[i].ItemArray[j].ToString(), string.Empty);          
                    }
                    else if(inData.Rows[i].ItemArray[j].ToString() != string.Empty)
                    {
                        try
                        {
                            lTempResult = double.Parse(inData.Rows[i].ItemArray[j].ToString());
                            inSBScores.AppendFormat(inFormat.CellFormat, lTempResult); 
                        }
                        catch
                        {}
                    }
                    // The end marker matches the start marker chosen above, so the last column
                    // always gets the LastBodyColumn pair.
                    if (j == lMaxTotalColumnIndex)
                    {
                        inSBScores.Append(inFormat.LastBodyColumnEnd);
                    }
                    else
                    {
                        inSBScores.Append(inFormat.BodyColumnEnd);
                    }
                }
                if (i == lMaxTotalRowIndex)
                {
                    inSBScores.Append(inFormat.LastBodyRowEnd);
                }
                else
                {
                    inSBScores.Append(inFormat.BodyRowEnd);
                }
            }
        }

        /// <summary>
        /// Default encoding
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        private static string DefaultEncoder(string inString)
        {
            // Identity encoding, used whenever a format has no StringEncoder of its own.
            return inString;
        }

        /// <summary>
        /// Observation output description.
        /// </summary>
        public class ObservationFormat
        {
            /// <summary>
            /// The same QuestionTable templates are used for the main section and the QA section.
            /// </summary>
            public QuestionTableFormat QuestionTable;
            public ScoresTableFormat ScoresTable;
            /// <summary>
            /// When this is null, text is inserted without any change.
            /// </summary>
            public EncodeString StringEncoder;
            /// <summary>
            /// Items: {0} subject ID text, {1} header, {2} scores, {3} main answers, {4} QA
            /// answers, {5} Footer.
            /// </summary>
            public string Observation;
            public string ObservationHeaderTable;
            /// <summary>
            /// Items: {0} header columns, {1} body rows; used only when scores exist.
            /// </summary>
            public string ScoreTable;
            public string QAAnswerTable;
            public string MainAnswerTable;
            public string Footer;
        }

        /// <summary>
        /// Survey output description.
        /// </summary>
        public class SurveyFormat
        {
            public QuestionTableFormat QuestionTable;
            /// <summary>
            /// When this is null, text is inserted without any change.
            /// </summary>
            public EncodeString StringEncoder;
            public string QAAnswerTable;
            public string MainAnswerTable;
            /// <summary>
            /// Items: {0} survey name, {1} main table, {2} QA table, {3} Footer.
            /// </summary>
            public string Survey;
            public string Footer;
        }

        /// <summary>
        /// Scores table output description.
        /// </summary>
        public class ScoresTableFormat
        {
            /// <summary>
            /// Takes {0}, the column name, once for each column.
            /// </summary>
            public string HeaderColumn = String.Empty;
            /// <summary>
            /// The LastBodyRow pair wraps only the final data row; every other row gets the BodyRow
            /// pair.
            /// </summary>
            public string LastBodyRowStart = String.Empty;
            public string LastBodyRowEnd = String.Empty;
            public string BodyRowStart = String.Empty;
            public string BodyRowEnd = String.Empty;
            /// <summary>
            /// The LastBodyColumn pair wraps only the last cell of each row.
            /// </summary>
            public string LastBodyColumnStart = String.Empty;
            public string LastBodyColumnEnd = String.Empty;
            public string BodyColumnStart = String.Empty;
            public string BodyColumnEnd = String.Empty;
            /// <summary>
            /// Receives the parsed score as a double in {0}.
            /// </summary>
            public string CellFormat = String.Empty;
        }

        /// <summary>
        /// Question table output description.
        /// </summary>
        public class QuestionTableFormat
        {
            /// <summary>
            /// Takes {0} a six-digit hex grey and {1} the chapter or iteration name.
            /// </summary>
            public string ChapterFormat = String.Empty;
            /// <summary>
            /// Takes {0} the numbered topic text and {1} that topic's answer or option list.
            /// </summary>
            public string TopicFormat = String.Empty;
            /// <summary>
            /// In result output this gets {0} question and {1} answer; in survey output it gets {0}
            /// question, {1} empty and {2} options.
            /// </summary>
            public string QuestionFormat = String.Empty;
            /// <summary>
            /// Used only in survey output, and only for questions with instructions: {0} question,
            /// {1} encoded instructions, {2} options.
            /// </summary>
            public string QuestionFormatWithInstructions = String.Empty;
            /// <summary>
            /// Appended after every option, the last one included.
            /// </summary>
            public string AnswerDelimiter = String.Empty;
        }

        /// <summary>
        /// Parameters for result output (includes survey output)
        /// </summary>
        public class ResultOutputParams
        {
            /// <summary>
            /// Use RTL text? or LTR?
            /// </summary>
            public bool UseHebrew;
            /// <summary>
            /// Only render questions which have answers
            /// </summary>
            public bool OnlyRenderQuestionWithAnswers;
            /// <summary>
            /// Show scores section
            /// </summary>
            public bool ShowScores;
            /// <summary>
            /// Show Q/A Section
            /// </summary>
            public bool ShowQASection;
            /// <summary>
            /// What is the desired text type.
            /// </summary>
            public eTextType TextType;
            /// <summary>
            /// Show do not review chapters and questions.
            /// </summary>
            public bool ShowDoNotReview;
            /// <summary>
            /// Show do not show to surveyor chapters and questions.
            /// </summary>
            public bool ShowDoNotShowSurveyor;
        }

        /// <summary>
        /// Parameters for survey output (does not include result output)
        /// </summary>
        public class SurveyOutputParams
        {
            /// <summary>
            /// Use RTL text? or LTR?
            /// </summary>
            public bool UseHebrew;
            /// <summary>
            /// Show Q/A Section
            /// </summary>
            public bool ShowQASection;
            /// <summary>
            /// What is the desired text type.
            /// </summary>
            public eTextType TextType;
            /// <summary>
            /// Show do not review chapters and questions.
            /// </summary>
            public bool ShowDoNotReview;
            /// <summary>
            /// Show do not show to surveyor chapters and questions.
            /// </summary>
            public bool ShowDoNotShowSurveyor;
        }

        /// <summary>
        /// Delegate that encodes the string - stage before formatting.
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public delegate string EncodeString(string inString);
    }
}

/*
 * Streams export data from an XML file one Subject element at a time rather than loading the file
 * whole. HasNextSubject moves the shared reader to the next Subject start tag. GetNextSubject then
 * parses that element's subtree in order: the subject's own fields, then its Answer elements up to
 * a Scores element, then its Score elements. Answers and scores for the current subject are held
 * in two dictionaries that GetNextSubject clears each time, so GetSubjectAnswer and GetScoreValue
 * see only the subject read last. Call HasNextSubject exactly once before each GetNextSubject,
 * because every call to it advances the reader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SurveyToGo.Logic;
using System.IO;
using System.Xml;

namespace SurveyToGo.BuiltInProviders
{
    public class XmlDataProvider : IExportDataProvider
    {
        private Survey mSurvey;
        /// <summary>
        /// Answers of the current subject, keyed by question id, an underscore and iteration id,
        /// for example "57_2" for question 57 in iteration 2.
        /// </summary>
        Dictionary<string, SubjectAnswer> mSubjectAnswers = new Dictionary<string, SubjectAnswer>();
        /// <summary>
        /// Score values of the current subject, keyed by the S_1 value of each stored Score
        /// element.
        /// </summary>
        Dictionary<int, decimal> mScoreId2Scores = new Dictionary<int, decimal>();  
        
        private int[] mSubjectIDs;
        private XmlReader mXMLReader ;

        public XmlDataProvider(string inXmlFile, Survey inSurvey, int[] inSubjectIDs)
        {
            mSurvey = inSurvey;
            mSubjectIDs = inSubjectIDs;
            // The file is decoded as UTF-8 through a StreamReader, and the reader stays open until
            // Close is called.
            XmlTextReader reader = new XmlTextReader(new StreamReader(inXmlFile, System.Text.Encoding.UTF8));
            // DTDs are ignored and no XmlResolver is set, so DOCTYPE declarations are skipped and
            // no external resources are fetched during reading.
            reader.DtdProcessing = DtdProcessing.Ignore;
            reader.XmlResolver = null;
            mXMLReader = reader;
        }
        public void Close()
        {
            mXMLReader.Close();
        }

        public int[] GetSubjectIDs()
        {
            return mSubjectIDs;
        }
        public Survey GetSurvey()
        {
            return mSurvey;
        }
        public bool HasNextSubject()
        {
            // ReadToFollowing returns false at the end of the file. It also moves past the current
            // Subject, so a second call with no GetNextSubject in between skips a subject.
            return mXMLReader.ReadToFollowing("Subject");
        }
        public Subject GetNextSubject()
        {
            // Clearing first keeps the answers and scores of the previous subject out of this one.
            mSubjectAnswers.Clear();
            mScoreId2Scores.Clear();
            Subject subj = new Subject();
            
            // The subject fields, answers and scores are all read through this one subtree reader,
            // so the order of the three calls matters: each call continues where the previous one
            // stopped.
            XmlReader xRead = mXMLReader.ReadSubtree();
            subj.LoadFromSpecialXmlElement(xRead);
 
            ReadAnswers(xRead, subj.ID);
            ReadScores(xRead);

            return subj;
        }
        private void ReadAnswers(XmlReader inXmlReader, int inSubjectId)
        {
            // Stops at the Scores start tag, leaving the reader on it for ReadScores, or at the
            // end of the subtree when the subject has no scores.
            while (!inXmlReader.EOF)
            {
                if (inXmlReader.NodeType == XmlNodeType.Element)
                {
                    string tag = inXmlReader.Name;
                    if (tag == "Scores")
                        return;

                    if (tag == "Answer")
                    {
                        SubjectAnswer ans = ReadAnswer(inXmlReader, inSubjectId);
                        // Dictionary.Add throws when a second answer has the same question and
                        // iteration id.
                        mSubjectAnswers.Add(ans.QuestionID.ToString()+"_"+ ans.IterationID.ToString(), ans);
                    }
                    else
                            inXmlReader.Read();
                }
                else
                    inXmlReader.Read();
            }

        }
        /// <summary>
        /// Reads the children of one Answer element and leaves the reader on its closing tag.
        /// </summary>
        private SubjectAnswer ReadAnswer(XmlReader inXmlReader, int subjectId)
        {
            SubjectAnswer ans = new SubjectAnswer();
 
            string atext = string.Empty;
            string ctext = string.Empty;
            string otext = string.Empty;

            int qid = -1;
            int instance = -1;
            int q_ex_id = -1;
            int topicScaleID = -1;
            bool isNullAnswer = false;

            // Moves off the Answer start tag so the loop below does not stop on it at once.
            inXmlReader.Read();
            while (!inXmlReader.EOF)
            {
                // The name also matches the closing Answer tag, which ends the scan of this
                // answer's children.
                if (inXmlReader.Name == "Answer")
                    break;

                if (inXmlReader.NodeType == XmlNodeType.Element)
                {
                    // A child whose content cannot be read as the expected type is ignored, and
                    // its variable keeps its default.
                    try
                    {
                        string tag = inXmlReader.Name;

                        switch (tag)
                        {
                            case "A_0":
                                 atext = inXmlReader.ReadElementContentAsString();
                                break;
                            case "A_1":
                                qid = inXmlReader.ReadElementContentAsInt();
                                break;
                            case "A_2":
                                 // A_2 content is not stored; Read only moves onto the element's
                                 // inner node.
                                 inXmlReader.Read();
                                break;
                            case "A_3":
                                ctext = inXmlReader.ReadElementContentAsString();
                                break;
                            case "A_4":
                                otext = inXmlReader.ReadElementContentAsString();
                                break;
                            case "A_5":
                                q_ex_id = inXmlReader.ReadElementContentAsInt();
                                break;
                            case "A_6":
                                instance = inXmlReader.ReadElementContentAsInt();
                                break;
                            case "A_7":
                                string isMissing = inXmlReader.ReadElementContentAsString();
                                // An empty A_7 leaves the answer non-null. Any other text must
                                // parse as a Boolean, such as "true" or "False", or the exception
                                // is swallowed by the catch below.
                                if (String.IsNullOrEmpty(isMissing) == false)
                                    isNullAnswer = Convert.ToBoolean(isMissing);
                                break;
                            case "A_8":
                                topicScaleID = inXmlReader.ReadElementContentAsInt();
                                break;
                            default:
                                inXmlReader.Read();
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        //ignore
                    }
                }
                else
                    inXmlReader.Read();
            }

            // Without an A_1 question id, the answer is returned uninitialised.
            if (qid != -1)
            {
                // The answer is flagged as null when A_7 held true, and the remaining values are
                // passed in the order Init takes them.
                ans.Init(qid, subjectId, atext, ctext, otext, atext == null || isNullAnswer, q_ex_id, topicScaleID, instance);
            }

            return ans;
        }
       
        /// <summary>
        /// Reads the Score elements of the current subject until the next Subject tag or the end of
        /// the subtree.
        /// </summary>
        private void ReadScores(XmlReader inXmlReader)
        {
            while (!inXmlReader.EOF)
            {
                if (inXmlReader.NodeType == XmlNodeType.Element)
                {
                    string tag = inXmlReader.Name;
                    if (tag == "Subject")
                        return;
                    if (tag == "Score")
                    {
                        inXmlReader.Read();
                         
                        int chapID = -1;
                        decimal sval = 0;
                        int lastChapID = -1;
                        while (!inXmlReader.EOF)
                        {
                            string sTag = inXmlReader.Name;

                            if (sTag == "Score")
                            {
                                // Only a score with an S_1 value and no S_2 value is stored. For
                                // example, S_0 4.5 with S_1 12 sets entry 12 to 4.5, while adding
                                // S_2 3 drops it. A later Score with the same S_1 overwrites the
                                // earlier one.
                                if ((chapID != -1) && (lastChapID == -1))
                                    mScoreId2Scores[chapID] = sval;
                                break;
                            }

                            if (sTag == "S_0")
                                sval = inXmlReader.ReadElementContentAsDecimal();
                            else if (sTag == "S_1")
                                chapID = inXmlReader.ReadElementContentAsInt();
                            else if (sTag == "S_2")
                                lastChapID = inXmlReader.ReadElementContentAsInt();
                            else 
                                inXmlReader.Read();
                        }
                    }
                    else
                        inXmlReader.Read();
                }
                else
                    inXmlReader.Read();
            }
        }
        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject, bool inIgnoreNulls, int iterationId)
        {
            SubjectAnswer ans = new SubjectAnswer();
            // When no answer is stored for this question and iteration, a new, uninitialised
            // SubjectAnswer is returned rather than null.
            if (mSubjectAnswers.ContainsKey(inQuestion.ID.ToString() + "_" + iterationId.ToString()))
                ans = mSubjectAnswers[inQuestion.ID.ToString() + "_" + iterationId.ToString()];
            
            return ans;
        }
        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject, bool inIgnoreNulls)
        {
            // Uses iteration -1, so only answers stored with IterationID -1 are found.
            return GetSubjectAnswer(inQuestion, inSubject, inIgnoreNulls, -1);
        }

        public Surveyors GetSurveyors()
        {
            return null;
        }
 
        public bool GetScoreValue(Score inScore, Subject inSubject, out decimal outScore)
        {
            bool ret = false;

            // The score's ScoreID is matched against the S_1 keys filled by ReadScores; when there
            // is no entry, the result is false and outScore is 0.
            if (mScoreId2Scores.ContainsKey(inScore.ScoreID))
            {
                outScore = mScoreId2Scores[inScore.ScoreID];
                ret = true;
            }
            else outScore = 0;

            return ret;
        }
    }
}

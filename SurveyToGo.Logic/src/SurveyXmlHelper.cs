using System;
using System.Collections.Generic;
using System.Xml;

namespace SurveyToGo.Logic
{
    public class SurveyXmlHelper
    {
        //***********************************************************************************************************************
        //    chapters list uitlity
        //***********************************************************************************************************************

        static public List<Chapter> GetFlatChaptersList(Chapter inChapter)
        {
            List<Chapter> chapters = new List<Chapter>();

            if (inChapter != null)
            {
                chapters.Add(inChapter);
                
                if(inChapter.Chapters != null)
                {
                    foreach (Chapter ch in inChapter.Chapters)
                    {
                        chapters.AddRange(GetFlatChaptersList(ch));
                    }
                }
            }
            return chapters;
        }

        //***********************************************************************************************************************
        //    from xml
        //    in order to minimize memory cost, we load answers on demand. This function creates a dictionary for questions to their answers
        //    for quick access later on. Answers are loaded later on.  
        //***********************************************************************************************************************
        internal static void GetAnswersByQuestion(XmlReader inReader, bool inUseNames,
                                                  out  Dictionary<int, List<Answer>> outQuestionAnswers, out Dictionary<int, List<Answer>> outScaleAnswers)
        {
            outQuestionAnswers = new Dictionary<int, List<Answer>>();
            outScaleAnswers = new Dictionary<int, List<Answer>>();

            // Positions the reader at the answers section; the loop below then reads forward from
            // there.
            inReader.ReadToFollowing("SANs");
            // ReadToFollowing does not stop at the end of the section, so any later "SAN" element
            // in the stream would also be read.
            while (inReader.ReadToFollowing("SAN"))
            {
                Answer temp = new Answer();
                // ReadSubtree keeps the answer loader inside the current element so the outer
                // reader resumes at the next sibling.
                temp.LoadFromXmlReader(inReader.ReadSubtree(), "SAN", inUseNames);

                // Scale answers and question answers are kept apart, both keyed by QuestionID,
                // each list in document order.
                if(temp.IsScale)
                {
                    //adding to the list, if questionID does not exist, we create a key
                    if (!outScaleAnswers.ContainsKey(temp.QuestionID))
                        outScaleAnswers.Add(temp.QuestionID, new List<Answer>());

                    outScaleAnswers[temp.QuestionID].Add(temp);
                }
                else
                {
                    //adding to the list, if questionID does not exist, we create a key
                    if (!outQuestionAnswers.ContainsKey(temp.QuestionID))
                        outQuestionAnswers.Add(temp.QuestionID, new List<Answer>());

                    outQuestionAnswers[temp.QuestionID].Add(temp);
                }
            }
        }

        //***********************************************************************************************************************
        //    from xml
        //    in order to minimize memory cost, we load topics on demand. This function creates a dictionary for questions to their topics
        //    for quick access later on. answers are loaded later on.  
        //***********************************************************************************************************************
        internal static Dictionary<int, List<Topic>> GetTopicsByQuestion(XmlReader inReader, bool inUseNames)
        {
            
            Dictionary<int, List<Topic>> outQuestionTopics = new Dictionary<int, List<Topic>>();

            // Same pattern as the answers: find the section, then collect every following "STo"
            // grouped by QuestionID.
            inReader.ReadToFollowing("STos");
            while (inReader.ReadToFollowing("STo"))
            {
                Topic temp = new Topic();
                temp.LoadFromXmlReader(inReader.ReadSubtree(), "STo", inUseNames);

                //adding to the list, if questionID does not exist, we create a key
                if (!outQuestionTopics.ContainsKey(temp.QuestionID))
                    outQuestionTopics.Add(temp.QuestionID, new List<Topic>());

                outQuestionTopics[temp.QuestionID].Add(temp);
            }

            return outQuestionTopics;
        }


        //***********************************************************************************************************************
        //    from xml
        //    in order to minimize memory cost, we load QAs on demand. This function creates a dictionary for questions to their QAs
        //    for quick access later on. answers are loaded later on.  
        //***********************************************************************************************************************
        internal static Dictionary<int, List<QuestionAttachment>> GetQuestionAttachmentList(XmlReader inReader, bool inUseNames)
        {
            Dictionary<int, List<QuestionAttachment>> outQuestionQAS = new Dictionary<int, List<QuestionAttachment>>();

            // Attachments are grouped by QuestionID; questions without any have no key, so callers
            // must check before indexing.
            inReader.ReadToFollowing("QAs");
            while (inReader.ReadToFollowing("QA"))
            {
                QuestionAttachment temp = new QuestionAttachment();
                temp.LoadFromXmlReader(inReader.ReadSubtree(), "QA", inUseNames);
                //adding to the list, if questionID does not exist, we create a key
                if (!outQuestionQAS.ContainsKey(temp.QuestionID))
                    outQuestionQAS.Add(temp.QuestionID, new List<QuestionAttachment>());

                outQuestionQAS[temp.QuestionID].Add(temp);
            }

            return outQuestionQAS;
        }

        //***********************************************************************************************************************
        //    from xml
        //    This function gets a list of chapters
        //***********************************************************************************************************************
        internal static  List<Chapter> GetChaptersList(XmlReader inReader, bool inUseNames)
        {
            Chapter temp;
            List<Chapter> tempList = new List<Chapter>();

            inReader.ReadToFollowing("SCs");
            while (inReader.ReadToFollowing("SC"))
            {
                temp = new Chapter();
                temp.LoadFromXmlReader(inReader.ReadSubtree(), "SC", inUseNames);
                tempList.Add(temp);
            }
            // Chapters are returned sorted by index rather than in document order.
            IComparer<Chapter> chapterIndexComparer = ChapterIdxComparer.Instance;
            tempList.Sort(chapterIndexComparer);
            return tempList;
        }

        //***********************************************************************************************************************
        //    from xml
        //    This function gets a list of score into a dictionary with the key the survey score id
        //***********************************************************************************************************************
        internal static Dictionary<int, List<ScorePart>> GetScoreScoreParts(XmlReader inReader, bool inUseNames)
        {
            Dictionary<int, List<ScorePart>> tempDict = new Dictionary<int, List<ScorePart>>();

            inReader.ReadToFollowing("SPs");
            while (inReader.ReadToFollowing("SP"))
            {
                // Parts are created without an owning score and grouped by ScoreID only; linking
                // them to a Score happens elsewhere.
                ScorePart temp = new ScorePart(null);
                temp.LoadFromXmlReader(inReader.ReadSubtree(), "SP", inUseNames);

                if (!tempDict.ContainsKey(temp.ScoreID))
                    tempDict.Add(temp.ScoreID, new List<ScorePart>());

                tempDict[temp.ScoreID].Add(temp);
            }

            return tempDict;
        }
    }
}

/*
 * Holds one question's topics as Topic objects loaded from the Answers table and keeps each loaded
 * or added topic pointing at that question. The base collection drives loading through the table
 * name, filter, sort, comparer and factory overrides below. After a load the owner is assigned to
 * each topic again. Lookups by ID or Idx, the structure comparison with another collection and the
 * IAnswer conversions all read the list in its current order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;



namespace SurveyToGo.Logic
{
    public class Topics : SurveyObjectCollection
    {


        /// <summary>
        /// Owner question: its ID, SurveyID and Deleted flag scope the row filter, and it is
        /// assigned to topics passed to Add or loaded from a DataSet.
        /// </summary>
        private Question mQuestion;

        protected internal override System.Collections.IComparer GetComparer()
        {
            return TIdxComparer.Instance;
        }


        public Topics(Question inQuestion)
        {
            mQuestion = inQuestion;
        }

        protected override string GetTableName()
        {
            return sTableName;
        }


        protected override SurveyObject CreateNewObject()
        {
            return new Topic();
        }

        protected override string GetSelectStatment(DataTable inTable, bool inIgnoreInactives)
        {
            // Selects rows of this question and survey with the same deleted state and a negative
            // Idx; for ID 7, survey S, not deleted this yields (QuestionID = 7) AND (SurveyID =
            // 'S') AND (Deleted = '0') AND (Idx < 0), plus IsActive = 1 when inactives are
            // ignored.
            return String.Format("(QuestionID = {0}) AND (SurveyID = '{1}') AND (Deleted = '{2}') AND (Idx < 0)" + (inIgnoreInactives ? " AND (IsActive = 1)" : String.Empty), mQuestion.ID, mQuestion.SurveyID, (mQuestion.Deleted ? 1 : 0).ToString());
        }

        protected override string GetSortStatement(DataTable inTable)
        {
            // Since selected Idx values are negative, descending order puts -1 first, then -2.
            return "Idx DESC";
        }


        public void Add(Topic inTopic)
        {
            this.List.Add(inTopic);
            inTopic.Question = mQuestion;
        }

        public Topic AddNew()
        {
            Topic topic = new Topic(mQuestion);
            Add(topic);
            return topic;
        }

        public void Insert(int inIdx, Topic inTopic)
        {
            this.List.Insert(inIdx, inTopic);
        }

        public void Remove(int inIndex)
        {
            if ((inIndex > Count - 1) || (inIndex < 0))
                throw new IndexOutOfRangeException("Answer does not exist");

            this.List.RemoveAt(inIndex);
        }

        public Topic this[int index]
        {
            set { this.List[index] = value; }
            get { return (Topic)List[index]; }
        }

        public override bool LoadFromDataSet(DataSet inDataSet, bool inFullLoad, bool inIgnoreInactives)
        {
            bool success = base.LoadFromDataSet(inDataSet, inFullLoad, inIgnoreInactives);

            // Topics built by CreateNewObject have no owner, so after a successful load each is
            // linked to this question.
            if (success)
                foreach (Topic topic in this.List)
                    topic.Question = mQuestion;

            return success;
        }


        public bool IsSameStructure(Topics inTopics)
        {
            bool sameStructure = true;
            bool matchingIDfound = false;

            // The counts must match, and each topic here needs a topic with the same ID there, in
            // any position, with the same structure; the first failure ends the loop with false.
            if (List.Count == inTopics.List.Count)
            {
                foreach (Topic mTopic in List)
                {
                    matchingIDfound = false;
                    foreach (Topic oTopic in inTopics.List)
                        if (mTopic.ID == oTopic.ID)
                        {
                            matchingIDfound = true;
                            sameStructure = mTopic.IsSameStructure(oTopic);
                            break;
                        }

                    if (!matchingIDfound || !sameStructure)
                    {
                        sameStructure = false;
                        break;
                    }
                }
            }
            else
                sameStructure = false;

            return sameStructure;
        }


        public int FindByIndex(int inIdx)
        {
            Topic foundTopic;

            return FindByIndex(inIdx, out foundTopic);
        }

        public int FindByIndex(int inIdx, out Topic outTopic)
        {
            int index = -1;

            outTopic = null;

            // The loop stops at the first topic whose Index equals inIdx; with Index values -1, -2
            // a search for -2 returns 1, and no match returns -1 with a null topic.
            for (int i = 0; (index == -1) && (i < List.Count); i++)
                if (((Topic)List[i]).Index == inIdx)
                {
                    index = i;
                    outTopic = ((Topic)List[i]);
                }

            return index;
        }


        public Topic GetTopicByID(int inID)
        {
            Topic foundTopic = null;

            foreach (Topic topic in this.List)
            {
                if (topic.ID == inID)
                {
                    foundTopic = topic;
                    break;
                }
            }

            // Null when no topic has this ID.
            return foundTopic;
        }

        public int GetActiveTopicsCount()
        {
            int count = 0;
            Topic answer = null;

            for (int i = 0; i < List.Count; i++)
            {
                answer = (Topic)List[i];

                if (answer.IsActive)
                    count++;
            }

            return count;
        }



        /// <summary>
        /// Copies the given topics into a new IAnswer array, keeping their order.
        /// </summary>
        public static IAnswer[] GetIAnswerArray(Topic[] inArray)
        {
            List<IAnswer> outArray = new List<IAnswer>();

            foreach (Topic answer in inArray)
                outArray.Add(answer);

            return outArray.ToArray();
        }

        public IAnswer[] GetIAnswerArray()
        {
            return GetIAnswerList().ToArray();
        }

        public List<IAnswer> GetIAnswerList()
        {
            List<IAnswer> outArray = new List<IAnswer>();

            foreach (Topic answer in this.List)
                outArray.Add(answer);

            return outArray;
        }



        static string sTableName = "Answers";
    }
}

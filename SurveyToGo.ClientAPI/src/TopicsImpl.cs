/*
 * Exposes a Topics collection as ITopic objects. It builds a TopicImpl wrapper for a position only
 * when that position is first requested, and caches it in mTopicsImpl. The indexer and
 * GetEnumerator share that cache array, which whichever runs first creates, sized to the current
 * topic count.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
    internal class TopicsImpl : ITopics
    {
        private Topics mTopicsLog;
        private TopicImpl[] mTopicsImpl;
        private QuestionImpl mQuestionImpl;
        private TopicCreator mTopicCreator;

        public TopicsImpl(Topics inTopics, QuestionImpl inQuestion)
        {
            this.mQuestionImpl = inQuestion;
            this.mTopicCreator = new TopicCreator(inQuestion);
   
            this.mTopicsLog = inTopics;
        }

        public ITopic this[int idx]
        {
            get
            {
                TopicImpl val = null;

                if (mTopicsImpl == null)
                {
                    // The array is sized once, from the count at first access, and reused by later
                    // calls.
                    mTopicsImpl = new TopicImpl[mTopicsLog.Count];
                }
                // The assignment inside the condition reads the cached slot. A null slot gets a
                // new TopicImpl stored there, so reading the same index twice returns the same
                // object.
                if ((val = mTopicsImpl[idx]) == null)
                {
                    val = mTopicsImpl[idx] = new TopicImpl(mTopicsLog[idx], mQuestionImpl);
                }


                return val;
            }

        }
        public bool IsSynchronized
        {
            get { return false; }
        }

        public int Count
        {
            get { return this.mTopicsLog.Count; }
        }

        public void CopyTo(Array array, int index)
        {
            throw new STGAPINotImplException();
        }

        /// <summary>
        /// There is no lock object to synchronize on, matching IsSynchronized being false.
        /// </summary>
        public Object SyncRoot
        {
            get { return null; }
        }
        public System.Collections.IEnumerator GetEnumerator()
        {
            if (mTopicsImpl == null)
            {
                mTopicsImpl = new TopicImpl[mTopicsLog.Count];
            }
            // Hands ArrayEnum the same cache array the indexer fills, along with a TopicCreator
            // bound to this question.
            return new ArrayEnum(mTopicsLog, mTopicsLog.Count, mTopicCreator, mTopicsImpl);
        }
    }
}

/*
 * Holds one hit produced by SurveySearch: which kind of item matched, the item itself, and the
 * flags naming the fields that matched. Each constructor sets Type and fills only the reference
 * and hit flags for that kind. All other references stay null and all other flag sets stay None,
 * so a reader checks Type first and then uses the matching pair of properties. ToString formats a
 * short label from the same pair.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Creator;

namespace SurveyToGo.SurveyModel
{
    public class SurveySearchResult
    {
        private eSearchItemQuestion mHitQuestion = eSearchItemQuestion.None;
        private eSearchItemChapter mHitChapter = eSearchItemChapter.None;
        private eSearchItemScale mHitScale = eSearchItemScale.None;
        private eSearchItemSurvey mHitSurvey = eSearchItemSurvey.None;
        /// <summary>
        /// Set by every constructor; it decides which item reference and which hit flags are
        /// meaningful.
        /// </summary>
        private eSearchItemType mType;

        private Question mQuestion = null;
        private Chapter mChapter = null;
        private SurveyScale mScale = null;
        private Survey mSurvey = null;
        private SurveyText mSurveyText = null;
        private ListSourceData mListSource = null;

        public eSearchItemQuestion HitQuestion
        {
            get { return mHitQuestion; }
        }

        public eSearchItemChapter HitChapter
        {
            get { return mHitChapter; }
        }

        public eSearchItemScale HitScale
        {
            get { return mHitScale; }
        }

        public eSearchItemSurvey HitSurvey
        {
            get { return mHitSurvey; }
        }

        public eSearchItemType Type
        {
            get { return mType; }
        }

        public Question Question
        {
            get { return mQuestion; }
        }

        public Chapter Chapter
        {
            get { return mChapter; }
        }

        public SurveyScale Scale
        {
            get { return mScale; }
        }

        public Survey Survey
        {
            get { return mSurvey; }
        }

        public SurveyText SurveyText
        {
            get { return mSurveyText; }
        }

        public ListSourceData ListSource
        {
            get { return mListSource; }
        }

        /// <summary>
        /// Kind of item a result refers to; nested here, separate from the top-level eSearchItem
        /// flag enums.
        /// </summary>
        public enum eSearchItemType
        {
            Question,
            Chapter,
            Scale,
            Survey
        }

        public SurveySearchResult(Question inQuestion, eSearchItemQuestion inHit)
        {
            mHitQuestion = inHit;
            mType = eSearchItemType.Question;
            mQuestion = inQuestion;
        }

        public SurveySearchResult(Chapter inChapter, eSearchItemChapter inHit)
        {
            mHitChapter = inHit;
            mType = eSearchItemType.Chapter;
            mChapter = inChapter;
        }

        public SurveySearchResult(SurveyScale inScale, eSearchItemScale inHit)
        {
            mHitScale = inHit;
            mType = eSearchItemType.Scale;
            mScale = inScale;
        }

        /// <summary>
        /// The three survey constructors differ only in the optional SurveyText or ListSource they
        /// attach. A text hit keeps ListSource null, and a list source hit keeps SurveyText null.
        /// </summary>
        public SurveySearchResult(Survey inSurvey, eSearchItemSurvey inHit, SurveyText inSurveyText)
        {
            mType = eSearchItemType.Survey;
            mHitSurvey = inHit;
            mSurvey = inSurvey;
            mSurveyText =  inSurveyText;
        }

        public SurveySearchResult(Survey inSurvey, eSearchItemSurvey inHit, ListSourceData inListSource)
        {
            mType = eSearchItemType.Survey;
            mHitSurvey = inHit;
            mSurvey = inSurvey;
            mListSource = inListSource;
        }

        public SurveySearchResult(Survey inSurvey, eSearchItemSurvey inHit)
        {
            mType = eSearchItemType.Survey;
            mHitSurvey = inHit;
            mSurvey = inSurvey;
        }

        /// <summary>
        /// Question and chapter labels show a 1-based position, so a question with mIdx 0 prints as
        /// "Hit: Text Question: 1 [...]". Scale and survey labels start with a space and omit the
        /// hit flags. A survey hit with no SurveyText prints nothing after "Survey:", since Format
        /// renders null as empty.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;

            switch (mType)
            {
                case eSearchItemType.Question:
                    result = "Hit: " + mHitQuestion.ToString();
                    result += string.Format(" Question: {0} [{1}]", mQuestion.mIdx + 1, mQuestion.ToString());
                    break;
                case eSearchItemType.Chapter:
                    result = "Hit: " + mHitChapter.ToString();
                    result += string.Format(" Chapter: {0} [{1}]", mChapter.Idx + 1, mChapter.ToString());
                    break;
                case eSearchItemType.Scale:
                    result += string.Format(" Scale: {0}", mScale.ToString());
                    break;
                case eSearchItemType.Survey:
                    result += string.Format(" Survey: {0}", mSurveyText);
                    break;
            }

            return result;
        }
    }
}

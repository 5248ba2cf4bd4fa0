/*
 * Holds the languages of one survey, loaded from the SurveyLanguages table by survey ID. It offers
 * lookups by default flag, ID and .NET culture code. Each lookup returns the first match in list
 * order, or null.
 */
using System;

namespace SurveyToGo.Logic
{
	public class SurveyLanguages : SurveyObjectCollection
	{
		public static string sTableName = "SurveyLanguages";

        private Survey mSurvey = null;

        public SurveyLanguages(Survey inSurvey)
        {
            mSurvey = inSurvey;
        }

		public void Add(SurveyLanguage inLanguage)
		{
			List.Add(inLanguage);
            // Stamps the owning survey's ID on the language, which requires mSurvey to be set.
            inLanguage.SurveyID = mSurvey.ID;
		}

        public SurveyLanguage AddNew()
        {
            SurveyLanguage lLang = new SurveyLanguage(mSurvey);
            List.Add(lLang);
            return lLang;
        }

		protected override string GetTableName()
		{
			return sTableName;
		}
		
		protected override SurveyObject CreateNewObject()
		{
			return new SurveyLanguage(mSurvey);
		}

        protected override String GetSelectStatment()
        {
            return String.Format("SurveyID = '{0}'", mSurvey.ID);
        }
    
		public SurveyLanguage this[int index]
		{
			get
			{
				return (SurveyLanguage)List[index];
			}
		}

        /// <summary>
        /// Finds the first language with LangID -1, or null if there is none.
        /// </summary>
        public SurveyLanguage GetDefaultLanguage()
        {
            SurveyLanguage lRet = null;
            foreach (SurveyLanguage lLang in List)
            {
                if (lLang.IsDefault)
                {
                    lRet = lLang;
                    break;
                }
            }
            return lRet;
        }

        public SurveyLanguage GetByID(int inID)
        {
            SurveyLanguage lRet = null;
            foreach (SurveyLanguage lLang in List)
            {
                if (inID == lLang.LangID)
                {
                    lRet = lLang;
                    break;
                }
            }
            return lRet;
        }

        public SurveyLanguage GetByNetCode(string inNetCode)
        {
            SurveyLanguage lRet = null;
            foreach (SurveyLanguage lLang in List)
            {
                // The comparison ignores case, so "EN-us" matches "en-US".
                if (String.Compare(inNetCode, lLang.LangNetCode, true) == 0)
                {
                    lRet = lLang;
                    break;
                }
            }
            return lRet;
        }

        public SurveyLanguage GetByPartialNetCode(string inNetCode)
        {
            SurveyLanguage lRet = null;
            foreach (SurveyLanguage lLang in List)
            {
                // Only two-letter codes are candidates, matched as a case-sensitive prefix:
                // "en-GB" finds a language coded "en" but not one coded "en-US". inNetCode must
                // not be null.
                if (lLang.LangNetCode.Length == 2 && inNetCode.StartsWith(lLang.LangNetCode))
                {
                    lRet = lLang;
                    break;
                }
            }
            return lRet;

        }

        public void RemoveByID(int inLangID)
        {
            foreach (SurveyLanguage lLang in List)
            {
                if (lLang.LangID == inLangID)
                {
                    // The break right after removal is required, since continuing to enumerate a
                    // list that has just changed throws InvalidOperationException. Only the first
                    // language with that ID is removed.
                    List.Remove(lLang);
                    break;
                }
            }
        }

    }
}

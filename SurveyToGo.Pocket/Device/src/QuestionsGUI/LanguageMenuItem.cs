/*
 * Menu item labelled with a survey language's name that reports that language's LangID.
 */
using SurveyToGo.Logic;
using System;
using System.Windows.Forms;

namespace SurveyToGo.QuestionsGUI
{
    public class LanguageMenuItem : MenuItem
    {
        private SurveyLanguage mSurveyLanguage;

        //--------------------------------------------------
        public LanguageMenuItem(SurveyLanguage inSurveyLanguage)
        {
            // The language must not be null, since BuildItem reads its name here.
            mSurveyLanguage = inSurveyLanguage;
            BuildItem();
        }
        //--------------------------------------------------
        private void BuildItem()
        {
            Text = mSurveyLanguage.Name;
        }
        //--------------------------------------------------
        public Int32 LangID
        {
            get
            {
                return mSurveyLanguage.LangID; 
            }
        }
    }
}

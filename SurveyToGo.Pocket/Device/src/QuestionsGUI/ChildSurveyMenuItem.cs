/*
 * Menu item labelled with a child survey's button text that reports the child survey's ID.
 */
using SurveyToGo.Logic;
using System;
using System.Windows.Forms;

namespace SurveyToGo.QuestionsGUI
{
    public class ChildSurveyMenuItem : MenuItem
    {
        private ChildSurvey mChildSurvey;

        //--------------------------------------------------
        public ChildSurveyMenuItem(ChildSurvey inChildSurvey)
        {
            // The child survey must not be null, since BuildItem reads it during construction.
            mChildSurvey = inChildSurvey;
            BuildItem();
        }
        //--------------------------------------------------
        private void BuildItem()
        {
            Text = mChildSurvey.ButtonText;
        }
        //--------------------------------------------------
        public Guid SurveyID
        {
            get
            {
                return mChildSurvey.ChildSurveyID; 
            }
        }
    }
}

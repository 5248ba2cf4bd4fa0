/*
 * Menu item for a survey subject whose label comes from the caller, not from the subject.
 */
using SurveyToGo.Logic;
using System;
using System.Windows.Forms;

namespace SurveyToGo.QuestionsGUI
{
    public class SurveySubjectMenuItem : MenuItem
    {
        private Subject mSubject;

        //--------------------------------------------------
        public SurveySubjectMenuItem(Subject inSubject, string inMenuText)
        {
            mSubject = inSubject;
            Text = inMenuText;
        } 
        //--------------------------------------------------
        public Int32 SubjectID
        {
            get 
            {
                // -1 stands for no subject, so a null subject gives -1 rather than failing.
                Int32 assVal = -1;
                if (mSubject != null)
                {
                    assVal = mSubject.ID;
                }
                return assVal;
            }
        }
    }
}

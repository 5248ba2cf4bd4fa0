/*
 * Menu item labelled with a custom action's name that reports the action's ID.
 */
using SurveyToGo.UserLogic.Interfaces;
using System;
using System.Windows.Forms;

namespace SurveyToGo.QuestionsGUI
{
    public class CustomActionMenuItem : MenuItem
    {
        private CustomActionHeader mCustomAction;

        //--------------------------------------------------
        public CustomActionMenuItem(CustomActionHeader inCutstomAction)
        {
            // The action must not be null, since BuildItem reads its name during construction.
            mCustomAction = inCutstomAction;
            BuildItem();
        }
        //--------------------------------------------------
        private void BuildItem()
        {
            Text = mCustomAction.Name;
        }
        //--------------------------------------------------
        public Int32 ActionID
        {
            get
            {
                return mCustomAction.ID;
            }
        }
    }
}

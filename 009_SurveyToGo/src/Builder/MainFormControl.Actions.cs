using System;
using System.Windows.Forms;
using SurveyToGo.SurveyProperties;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// The survey properties panel's links that open the designer's own editors.
    /// </summary>
    public partial class MainFormControl
    {
        private void mSurveyProps_SurveyPropsAction(object sender, SurveyPropertiesControl.SurveyPropsControlArgs e)
        {
            switch (e.Action)
            {
                case SurveyPropertiesControl.eSurveyPropsAction.EditSuveyLogos:
                    using (Attachments.ManageSurveyLogos lDlg = new Attachments.ManageSurveyLogos(mSurveyEngine))
                        lDlg.ShowDialog(FindForm());
                    break;
                case SurveyPropertiesControl.eSurveyPropsAction.EditSurveyScales:
                    AnswerScales.AnswerScalesEditor.EditAnswerScales(FindForm(), mSurveyEngine);
                    break;
            }
        }
    }
}

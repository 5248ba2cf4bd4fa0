/*
 * Wraps an ISurvey as a combo entry, using the survey's Name as its text, and offers the wrapped
 * survey back through the Survey property.
 */
using SurveyToGo.ClientInterface.Surveys;
using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole.ComboItems
{
    public class SurveyComboItem : ObjectString<SurveyToGo.ClientInterface.Surveys.ISurvey>
    {
        #region Constructors
        public SurveyComboItem(ISurvey inSurvey)
            : base(inSurvey, inSurvey.Name)
        {
        }
        #endregion
        #region Properties
        public ISurvey Survey
        {
            get
            {
                return base.Value;
            }
        }
        #endregion
    }
}

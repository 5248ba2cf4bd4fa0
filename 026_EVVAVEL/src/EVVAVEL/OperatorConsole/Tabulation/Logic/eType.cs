using System;
using UserLogicInt;
using Conditions=UserLogicInt.Pocket.Conditions;
using STGEnum = SurveyToGo.ClientInterface.Surveys.Questions.Enums;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    /// <summary>
    /// Kinds of question handled by tabulation logic. The member names must stay as they are.
    /// </summary>
    public enum eType { Surveyour, Single, MultiSelect }
}

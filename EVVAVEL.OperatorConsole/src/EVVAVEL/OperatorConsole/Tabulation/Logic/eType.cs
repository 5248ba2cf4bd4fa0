/*
 * Lists three kinds, Surveyour, Single and MultiSelect, numbered 0 to 2.
 */
using System;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    public enum eType { Surveyour, Single, MultiSelect }
}

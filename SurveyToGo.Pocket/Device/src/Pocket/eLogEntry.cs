/*
 * Enumerates log entry codes: one trace code, then PPC0001 through PPC0021, each ending in the
 * letter I, E or W. The members are numbered 0 to 21 in declaration order, so inserting one shifts
 * every later value.
 */
using System.Resources;
using SurveyToGo.Pocket.ClientCommon;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Pocket.ExtraTools.General.Serialization;
using SurveyToGo.Pocket.ExtraTools.General.Utils;
using SurveyToGo.Pocket.ExtraTools.AsyncUploadEngine;
using SurveyToGo.Pocket.ExtraTools.ResultsPackager;
using SurveyToGo.Logic;
using SurveyToGoCommon.Surveys;

namespace SurveyToGo.Pocket
{
    public enum eLogEntry
    {
        PPCTRACE,
        PPC0001I,

        PPC0002E,
        PPC0003I,
        PPC0004E,
        PPC0005I,
        PPC0006I,
        PPC0007I,
        PPC0008E,
        PPC0009I,
        PPC0010I,
        PPC0011E,
        PPC0012I,
        PPC0013E,
        PPC0014I,
        PPC0015I,
        PPC0016E,
        PPC0017I,
        PPC0018W,
        PPC0019E,
        PPC0020E,
        PPC0021E
    }
}

/*
 * Marked as flags but defines only None, so no named bit exists.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eScoreFlags : int
    {
        None=0,
    }
}

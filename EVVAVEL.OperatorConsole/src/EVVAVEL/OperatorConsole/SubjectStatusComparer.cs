using System;
using System.Collections.Generic;
using SurveyToGo.ClientInterface;
using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Orders status labels by their display string, so the sort follows the text shown and not the
    /// enum values.
    /// </summary>
    public class SubjectStatusComparer : IComparer<ObjectString<eSubjectStatus>>
    {
            public int Compare(ObjectString<eSubjectStatus> x, ObjectString<eSubjectStatus> y)
            {
                // string.Compare uses current-culture rules and puts a null String ahead of any
                // non-null one.
                return string.Compare(x.String, y.String);
            }
    }
}

/*
 * Sorts subject-status entries by their String text rather than by the status enum value.
 */
using System;
using System.Collections.Generic;
using Lorbenix.GenericLib;
using SurveyToGo.Logic;

namespace SurveyToGo.ExportWizard
{
    public class SubjectStatusComparer : IComparer<ObjectString<eSubjectStatus>>
    {
        #region IComparer<ObjectString<eSubjectStatus>> Members

        public int Compare(ObjectString<eSubjectStatus> x, ObjectString<eSubjectStatus> y)
        {
            // This overload compares case-sensitively under the current culture, and a null String
            // sorts before any non-null one.
            return String.Compare(x.String, y.String);
        }

        #endregion
    }
}

/*
 * Survey status bits that can be combined into one value; each named member occupies its own bit,
 * so PendingReview|Canceled gives 0x50.
 */
using System;
using System.Windows.Forms;

using STG;

namespace EVVAVEL.OperatorConsole.Operations
{
    [Flags]
    public enum eSurveyStatusFlags
    {
        None = 0,
        ObservationGood = 0x1,
        InternalProcess1 = 0x2,
        InternalProcess2 = 0x4,
        MoveToReports = 0x8,
        PendingReview = 0x10,
        ObservationInProgress = 0x20,
        Canceled = 0x40,
        OfficeHandeling = 0x80,
        ReturnedToObserver = 0x100,
        Expired = 0x200,
        InternalApproved = 0x400,
        ObserverHandling = 0x800,
        /// <summary>
        /// Highest bit in use is 0x1000.
        /// </summary>
        FilledByNonAssignedSurveyor = 0x1000
    }
}

namespace SurveyToGo.Logic
{
    /// <summary>
    /// Values are stored explicitly and are not in workflow order; keep each existing number when
    /// adding a status.
    /// </summary>
    public enum eSubjectStatus : int
    {
        None = 0,
        ObservationGood=1,
        InternalProcess1=2,
        InternalProcess2=3,
        MoveToReports=4,
        PendingReview=5,
        ObservationInProgress=6,
        /// <summary>
        /// New statuses take the next free number after 13 rather than reusing one.
        /// </summary>
        Canceled = 7,
        OfficeHandeling=8,
        ReturnedToObserver=9,
        Expired = 10,
        InternalApproved=11,
        ObserverHandling=12,
        FilledByNonAssignedSurveyor=13,
    }
}

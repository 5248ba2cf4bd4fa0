namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The review status of a subject (result). The values are the stored status numbers, the
	/// same as the survey logic's subject status, so keep each number when adding a status.
	/// </summary>
	public enum eSubjectStatus : int
	{
		None = 0,
		ObservationGood = 1,
		InternalProcess1 = 2,
		InternalProcess2 = 3,
		MoveToReports = 4,
		PendingReview = 5,
		ObservationInProgress = 6,
		Canceled = 7,
		OfficeHandeling = 8,
		ReturnedToObserver = 9,
		Expired = 10,
		InternalApproved = 11,
		ObserverHandling = 12,
		FilledByNonAssignedSurveyor = 13,
		QA = 14,
		Pass = 15,
		PrePass = 16,
		Conditional_Pass = 17,
		SURPASS = 18,
		Rejected = 19,
		TechnicalProblem = 20,
		FutureRelease = 21,
		Check = 22,
		ToBeResurveyed = 23,
		SystemDisqualified = 24,
		SecondPass = 25,
		Not_Qualified = 26,
		Scheduled = 27,
		Done = 28,
		Movable = 29,
		HoldMovable = 30
	}
}

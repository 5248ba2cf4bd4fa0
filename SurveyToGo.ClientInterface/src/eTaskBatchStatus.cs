namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The status of a task batch. The values are the stored numbers, the same as the logic's
	/// task batch status.
	/// </summary>
	public enum eTaskBatchStatus : int
	{
		Active = 0,
		NonActive = 1,
		Completed = 2,
		Pending = 3,
		Error = 4,
		Finished = 5,
		// A batch its surveyor has taken to the device (the batch filter's default status).
		Downloaded = 6
	}
}

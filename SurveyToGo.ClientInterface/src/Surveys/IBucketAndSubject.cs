/*
 * Pairs a bucket ID with a subject ID as read-only ints.
 */
namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IBucketAndSubject
	{
		int BucketID      { get; }
		int SubjectID     { get; }
	}
}

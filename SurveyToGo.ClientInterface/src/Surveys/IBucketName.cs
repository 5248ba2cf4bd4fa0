/*
 * Holds a bucket ID and its name, both settable.
 */
namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IBucketName
	{
		int     BucketID {get; set;}
		string  BucketName  { get; set;}
	}
}

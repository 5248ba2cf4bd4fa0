/*
 * Settable record for a quick update to one bucket's target and exceed action, keyed by instance
 * ID and user ID.
 */
namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IQuickBucketUpdate
	{
		decimal InstanceID { get; set; }
		string UserID	   { get; set; }
		int BucketID	   { get; set; }
		int Target		   { get; set; }
		int ExceedAction	 { get; set; }
	}
}

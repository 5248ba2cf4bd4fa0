/*
 * Reports whether an integer-numbered feature is enabled, either for one ExtRefNum or through a
 * method taking only the feature number.
 */
namespace SurveyToGo.ClientInterface.Tasks
{
	public interface IFeatureManager
	{
		bool IsFeatureEnabled(string inExtRefNum, int inFeature);
		bool IsFeatureEnabledAny(int inFeature);
	}
}

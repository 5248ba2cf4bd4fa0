/*
 * Declares three instance kinds with fixed integer values zero, one and two.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Instances
{
	public enum eInstanceType
	{
		eAnonymousInstance = 0,
		eEmailInstance = 1,
		eStoreInstance = 2
	}
}

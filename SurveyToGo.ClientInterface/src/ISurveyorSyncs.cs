/*
 * An indexed enumeration of surveyor sync entries over the shared enumeration base.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface
{
	public interface ISurveyorSyncs : ISTGEnumBase
	{
		ISurveyorSync this[int idx] { get; }
	}
}

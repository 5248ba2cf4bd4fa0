using System.Collections;

namespace SurveyToGo.ClientInterface.Base
{
	/// <summary>
	/// The base of the API's read-only collections: a count and enumeration of the items.
	/// </summary>
	public interface ISTGEnumBase : ICollection
	{
	}
}

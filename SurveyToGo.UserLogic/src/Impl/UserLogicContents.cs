/*
 * A plain holder that pairs an array of HData items with a source string.
 */
namespace SurveyToGo.UserLogic.Impl
{
	public class UserLogicContents
	{
		public HData[] Items;
		public string Source;
	}
}

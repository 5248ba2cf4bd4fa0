/*
 * Names a quota and gives its int ID.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IQuotaInfo
	{
		int ID { get;}
		string QuotaName { get;}
	}
}

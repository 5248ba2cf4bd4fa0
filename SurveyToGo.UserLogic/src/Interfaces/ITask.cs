/*
 * Task details: a presence flag, title, names, IDs, external reference, due date and location
 * data, some of them as DVar.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ITask
	{
		bool HasTask { get;}
		DVar DueDate { get;}
		string Title { get;}
		string Name { get;}
		string FreeScenarioName { get;}
		int ExtRefID { get;}
		int ID { get;}
		bool HasLocationID { get;}
		int LocationID { get;}
		DVar LocationName { get;}
		DVar LocationUnique { get;}
	}
}

/*
 * Operations on child surveys, addressed by child name and numeric ID: listing complete and
 * incomplete ones, filling lists, counting, starting, editing and deleting.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IChildMgr
	{
		int[] GetCompleteChildren(string inChildName);
		int[] GetIncompleteChildren(string inChildName);
		void DeleteChildSurvey(string inChildName, int inChildID);
		int FillChildSurveyNamesList(IListSource ioList);
		int FillChildList(IListSource ioList, string inChildName, bool inIncludeComplete, bool inIncludeIncomplete);
		void EditChildSurvey(string inChildName, int inChildID);
		void StartChildSurvey(string inChildName);
		int GetChildSurveyCount();
		int GetChildSurveyCount(string inChildName);
	}
}

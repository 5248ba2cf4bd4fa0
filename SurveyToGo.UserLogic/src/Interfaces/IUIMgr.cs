/*
 * UI controls: idle seconds and reset, wait cursor and navigation bar switches.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IUIMgr
	{
		void ResetIdleTimer();
		int IdleSeconds { get; }
		bool WaitCursor { get; set; }
		bool ShowNavigationBar { get; set; }
	}
}

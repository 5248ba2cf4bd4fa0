using System;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// Shows the progress of a long export or import and lets the user cancel it.
	/// </summary>
	public interface IExportProgressViewer
	{
		void Init(object exportInfo);
		void ProgressMade(int newProgressPercent);
		void StatusChanged(string newStatus);
		bool CancelClicked();
		void End();
	}
}

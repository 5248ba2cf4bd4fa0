/*
 * Reports export progress only by writing each status message to the console and to trace output;
 * progress percentages are ignored, and cancellation is never requested.
 */
namespace SurveyToGo.ExportWizard
{
	using System;
	using System.Diagnostics;
	using SurveyToGo.Storing;

	/// <summary>
	/// Summary description for ExportConsoleViewer.
	/// </summary>
	public class ConsoleExportProgressViewer : IExportProgressViewer
	{
		public void ProgressMade(int newProgressPercent)
		{
		}

		public bool CancelClicked()
		{
			return false;
		}

		public void StatusChanged(string newStatus)
		{
			Console.WriteLine(newStatus);
			Trace.WriteLine(newStatus);
		}

		public void Init(object exportInfo)
		{
		}

		public void End()
		{
		}
	}
}

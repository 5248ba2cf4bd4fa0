using System;
using System.Data;
using System.Windows.Forms;

namespace SurveyToGo.SMC.SurveyManager
{
	/// <summary>
	/// One surveyor's row of SurveyorsStatsListView: the name and the number of results (the
	/// "Surveyor" and "Results" columns of the summary table).
	/// </summary>
	public class SurveyorsStatsListViewItem : ListViewItem
	{
		public SurveyorsStatsListViewItem(DataRow inRow)
		{
			Text = Convert.ToString(inRow["Surveyor"]);
			SubItems.Add(Convert.ToString(inRow["Results"]));
		}
	}
}

/*
 * A TableLayoutPanel that turns on double-buffered painting to reduce redraw flicker.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SurveyToGo.PCQuestionsGUI
{
	class DBTableLayout : TableLayoutPanel
	{
		public DBTableLayout()
		{
			this.DoubleBuffered = true;
		}
	}
}

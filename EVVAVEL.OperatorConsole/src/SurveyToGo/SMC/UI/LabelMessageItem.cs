using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.SMC.UI
{
	/// <summary>
	/// The message a node's right pane shows in place of its view when that view cannot be shown.
	/// </summary>
	public class LabelMessageItem : Label
	{
		public LabelMessageItem()
		{
			Dock = DockStyle.Fill;
			TextAlign = ContentAlignment.MiddleCenter;
			Visible = false;
		}

		/// <summary>Sets the text of the given message and fits the label to the panel it goes into.</summary>
		public void Display(Panel inPanel, eLabelMessageType inType)
		{
			switch (inType)
			{
				case eLabelMessageType.NoUserGroupShown:
					Text = "The users and groups could not be shown.";
					break;
				case eLabelMessageType.NoSubjectStoreShown:
					Text = "The data list could not be shown.";
					break;
				case eLabelMessageType.NoLocationStoreShown:
					Text = "The locations list could not be shown.";
					break;
			}
			Size = inPanel.ClientSize;
		}
	}
}

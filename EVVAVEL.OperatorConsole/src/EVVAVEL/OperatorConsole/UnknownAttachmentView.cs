using System.Drawing;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Shown for an attachment that cannot be viewed here (of an unknown type, archived, or a link): its name and why.
	/// </summary>
	public class UnknownAttachmentView : BaseAttachmentView
	{
		private Label lblInfo;

		public UnknownAttachmentView()
		{
			lblInfo = new Label();
			lblInfo.Dock = DockStyle.Fill;
			lblInfo.TextAlign = ContentAlignment.MiddleCenter;
			this.Controls.Add(lblInfo);
			this.Name = "UnknownAttachmentView";
		}

		public override void LoadAttach(SurveyToGo.ClientInterface.Results.IResultAttachment inAttachment)
		{
			base.LoadAttach(inAttachment);
			string why = inAttachment.IsArchived ? "The attachment is archived." :
				inAttachment.IsLink ? "The attachment is a link." : "The attachment is of an unknown type.";
			lblInfo.Text = inAttachment.Name + "\r\n\r\n" + why;
		}
	}
}

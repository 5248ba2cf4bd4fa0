using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Shown for an attachment of a known type that the console has no viewer for (sound, video, a file):
	/// its name and type, and a button that opens it with the program the system has for it.
	/// </summary>
	public class UnhandledAttachmentViewer : BaseAttachmentView
	{
		private Label lblInfo;
		private Button btnOpen;

		public UnhandledAttachmentViewer()
		{
			lblInfo = new Label();
			lblInfo.Dock = DockStyle.Fill;
			lblInfo.TextAlign = ContentAlignment.MiddleCenter;
			btnOpen = new Button();
			btnOpen.Text = "Open";
			btnOpen.Dock = DockStyle.Bottom;
			btnOpen.Click += new EventHandler(btnOpen_Click);
			this.Controls.Add(lblInfo);
			this.Controls.Add(btnOpen);
			this.Name = "UnhandledAttachmentViewer";
		}

		public override void LoadAttach(SurveyToGo.ClientInterface.Results.IResultAttachment inAttachment)
		{
			base.LoadAttach(inAttachment);
			lblInfo.Text = inAttachment.Name + "\r\n(" + inAttachment.Type.ToString() + ")";
			btnOpen.Enabled = inAttachment.IsDataAvailable;
		}

		/// <summary>Writes the attachment to a temporary file (under its own name) and opens it.</summary>
		private void btnOpen_Click(object sender, EventArgs e)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, Path.GetFileName(mAttach.Name));
			if (Save(path))
			{
				StaticUtils.OpenSavedFile(path);
			}
		}
	}
}

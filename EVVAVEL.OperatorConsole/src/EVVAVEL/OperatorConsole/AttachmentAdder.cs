using System;
using System.IO;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Results;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Adds files the user picks to a result as attachments of a question (0 for none); the type comes from the
	/// file's extension.
	/// </summary>
	public static class AttachmentAdder
	{
		/// <summary>True when at least one file was added; files over the size limit or refused are named in a message.</summary>
		public static bool AddAttachments(IWin32Window inOwner, string inDescription, IResult inResult, int inQuestionID)
		{
			bool added = false;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Multiselect = true;
				dlg.Title = inDescription;
				dlg.Filter = "All files (*.*)|*.*|Pictures (*.jpg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
				if (dlg.ShowDialog(inOwner) != DialogResult.OK)
				{
					return false;
				}
				string failed = string.Empty;
				foreach (string path in dlg.FileNames)
				{
					bool tooBig;
					if (inResult.AddAttachment(GetType(path), path, inDescription, inQuestionID, false, out tooBig))
					{
						added = true;
					}
					else
					{
						failed += "\r\n" + Path.GetFileName(path) + (tooBig ? " (too big)" : string.Empty);
					}
				}
				if (failed.Length > 0)
				{
					MessageBox.Show(inOwner, "These files were not added:" + failed, "Add attachments", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			return added;
		}

		private static eResultAttachmentType GetType(string inPath)
		{
			switch (Path.GetExtension(inPath).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg":
				case ".png":
				case ".bmp":
				case ".gif":
					return eResultAttachmentType.Picture;
				case ".wav":
					return eResultAttachmentType.WAV;
				case ".avi":
					return eResultAttachmentType.AVI;
				case ".txt":
					return eResultAttachmentType.Text;
				default:
					return eResultAttachmentType.None;
			}
		}
	}
}

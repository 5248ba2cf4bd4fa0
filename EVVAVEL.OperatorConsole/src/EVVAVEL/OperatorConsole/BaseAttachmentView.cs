using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Results;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Summary description for BaseAttachmentView.
	/// </summary>
	public class BaseAttachmentView : System.Windows.Forms.UserControl
	{
		#region component code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by LoadAttach; PrepareSave and Save need it to be non-null.
		/// </summary>
		protected SurveyToGo.ClientInterface.Results.IResultAttachment mAttach;

		public BaseAttachmentView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// BaseAttachmentView
			// 
			this.Name = "BaseAttachmentView";
			this.Size = new System.Drawing.Size(280, 304);

		}
		#endregion
		#endregion

		#region Derived members
		public virtual void LoadAttach(SurveyToGo.ClientInterface.Results.IResultAttachment inAttachment)
		{
			mAttach = inAttachment;
		}

		/// <summary>
		/// Suggests the attachment's name as the file name. This base version always returns true;
		/// overrides can return false.
		/// </summary>
		public virtual bool PrepareSave(SaveFileDialog ioDialog)
		{
			ioDialog.FileName = mAttach.Name;
			return true;
		}

		/// <summary>
		/// Returns WriteToFile's result unchanged.
		/// </summary>
		public virtual bool Save(string inFileName)
		{
			return mAttach.WriteToFile(inFileName);
		}
		#endregion

	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.UserLogic.Creator;

namespace SurveyToGo.CodeEditing
{
	/// <summary>
	/// Script editor: a header, the code in a plain text box and a Validate link. Validate asks the
	/// host to check the code (CheckCode) and lists the errors the host reports under the code.
	/// </summary>
	public class CodeEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The language of the code. Flow is the survey flow's script before the survey's user
		/// logic flavor is known; the flavors map through GetByFlavor.
		/// </summary>
		public enum eCodeType
		{
			Flow,
			CSharp,
			JavaScript
		}

		/// <summary>
		/// Carries the code to check to the host; the host answers with the errors found (null or
		/// empty when the code is fine).
		/// </summary>
		public class CheckScriptEventArgs : EventArgs
		{
			private string mCode;
			private string[] mOutErrors;

			public CheckScriptEventArgs(string inCode)
			{
				mCode = inCode;
			}

			public string Code
			{
				get { return mCode; }
			}

			public string[] OutErrors
			{
				get { return mOutErrors; }
				set { mOutErrors = value; }
			}
		}

		/// <summary>
		/// Raised whenever the code text changes, by typing or through Code.
		/// </summary>
		public event EventHandler CodeChanged;
		/// <summary>
		/// Raised by Validate; without a handler the code counts as having no errors.
		/// </summary>
		public event EventHandler<CheckScriptEventArgs> CheckCode;
		/// <summary>
		/// Raised when the auxiliary link (ShowAuxLink, AuxLinkText) is clicked.
		/// </summary>
		public event EventHandler AuxLink;

		private Label lblHeader;
		private LinkLabel lnkValidate;
		private LinkLabel lnkAux;
		private Label lblLine;
		private TextBox txtCode;
		private ListBox lstErrors;

		private eCodeType mCodeType = eCodeType.Flow;
		private string mScriptName = string.Empty;
		private string mAuxLinkText = string.Empty;
		private bool mShowValidateLink = true;
		private bool mShowLineNumbers;
		private bool mShowHelpLink;
		private bool mShowAuxLink;

		public CodeEditor()
		{
			lblHeader = new Label();
			lnkValidate = new LinkLabel();
			lblLine = new Label();
			txtCode = new TextBox();
			lstErrors = new ListBox();
			SuspendLayout();

			Panel top = new Panel();
			top.Dock = DockStyle.Top;
			top.Height = 18;
			lblHeader.AutoSize = true;
			lblHeader.Location = new Point(0, 2);
			lnkValidate.AutoSize = true;
			lnkValidate.Text = "Validate";
			lnkValidate.Dock = DockStyle.Right;
			lnkValidate.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkValidate_LinkClicked);
			lblLine.AutoSize = true;
			lblLine.Dock = DockStyle.Right;
			lblLine.Visible = false;
			top.Controls.Add(lblHeader);
			top.Controls.Add(lblLine);
			top.Controls.Add(lnkValidate);
			lnkAux = new LinkLabel();
			lnkAux.AutoSize = true;
			lnkAux.Dock = DockStyle.Right;
			lnkAux.Visible = false;
			lnkAux.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkAux_LinkClicked);
			top.Controls.Add(lnkAux);

			txtCode.Multiline = true;
			txtCode.AcceptsReturn = true;
			txtCode.AcceptsTab = true;
			txtCode.WordWrap = false;
			txtCode.ScrollBars = ScrollBars.Both;
			txtCode.Font = new Font(FontFamily.GenericMonospace, 9F);
			txtCode.Dock = DockStyle.Fill;
			txtCode.TextChanged += new EventHandler(txtCode_TextChanged);
			txtCode.KeyUp += new KeyEventHandler(txtCode_CaretMoved);
			txtCode.MouseUp += new MouseEventHandler(txtCode_CaretMoved);

			lstErrors.Dock = DockStyle.Bottom;
			lstErrors.Height = 56;
			lstErrors.HorizontalScrollbar = true;
			lstErrors.Visible = false;

			Controls.Add(txtCode);
			Controls.Add(lstErrors);
			Controls.Add(top);
			Size = new Size(300, 150);
			ResumeLayout(false);
		}

		/// <summary>
		/// The code type that edits a survey's user logic of the given flavor.
		/// </summary>
		public static eCodeType GetByFlavor(eFlavor inFlavor)
		{
			return inFlavor == eFlavor.JavaScript ? eCodeType.JavaScript : eCodeType.CSharp;
		}

		public string Code
		{
			get { return txtCode.Text; }
			set { txtCode.Text = value == null ? string.Empty : value; }
		}

		public eCodeType CodeType
		{
			get { return mCodeType; }
			set { mCodeType = value; }
		}

		public string Header
		{
			get { return lblHeader.Text; }
			set { lblHeader.Text = value; }
		}

		/// <summary>
		/// Names the script in the result of a check.
		/// </summary>
		public string ScriptName
		{
			get { return mScriptName; }
			set { mScriptName = value == null ? string.Empty : value; }
		}

		public bool ShowValidateLink
		{
			get { return mShowValidateLink; }
			set { lnkValidate.Visible = mShowValidateLink = value; }
		}

		/// <summary>
		/// Shows the line of the caret beside the header.
		/// </summary>
		public bool ShowLineNumbers
		{
			get { return mShowLineNumbers; }
			set { lblLine.Visible = mShowLineNumbers = value; UpdateLine(); }
		}

		/// <summary>
		/// The help and aux links are kept as settings: no host listens to them, so the plain
		/// editor shows no such links.
		/// </summary>
		public bool ShowHelpLink
		{
			get { return mShowHelpLink; }
			set { mShowHelpLink = value; }
		}

		public bool ShowAuxLink
		{
			get { return mShowAuxLink; }
			set { lnkAux.Visible = mShowAuxLink = value; }
		}

		public string AuxLinkText
		{
			get { return mAuxLinkText; }
			set { lnkAux.Text = mAuxLinkText = value; }
		}

		/// <summary>
		/// Asks the host to check the code and lists what it reports; true when no errors came back.
		/// </summary>
		private bool CheckScript()
		{
			CheckScriptEventArgs args = new CheckScriptEventArgs(Code);
			if (CheckCode != null)
				CheckCode(this, args);

			lstErrors.Items.Clear();
			bool ok = args.OutErrors == null || args.OutErrors.Length == 0;
			if (ok)
				lstErrors.Items.Add(mScriptName.Length > 0 ? mScriptName + ": no errors found." : "No errors found.");
			else
				lstErrors.Items.AddRange(args.OutErrors);
			lstErrors.Visible = true;
			return ok;
		}

		private void lnkAux_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (AuxLink != null)
				AuxLink(this, EventArgs.Empty);
		}

		private void lnkValidate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			CheckScript();
		}

		private void txtCode_TextChanged(object sender, EventArgs e)
		{
			// The errors listed belong to the code as it was checked.
			lstErrors.Visible = false;
			UpdateLine();
			if (CodeChanged != null)
				CodeChanged(this, EventArgs.Empty);
		}

		private void txtCode_CaretMoved(object sender, EventArgs e)
		{
			UpdateLine();
		}

		private void UpdateLine()
		{
			if (mShowLineNumbers)
				lblLine.Text = "Ln " + (txtCode.GetLineFromCharIndex(txtCode.SelectionStart) + 1);
		}
	}
}

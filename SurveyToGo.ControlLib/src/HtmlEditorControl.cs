using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Edits a text either as rich text (RTF) or as HTML source. The Design tab holds the rich text
	/// box, the Source tab the HTML. Only the active kind is edited; the other tab shows it
	/// converted (plain text of the HTML, or HTML of the rich text) read-only. MainText is the
	/// active kind's text: setting an RTF text ("{\rtf...") makes the editor rich text (when the
	/// control allows rich text), any other text makes it HTML.
	/// </summary>
	public class HtmlEditorControl : UserControl
	{
		private ToolStrip tsTools;
		private ToolStripButton tsbBold;
		private ToolStripButton tsbItalic;
		private ToolStripButton tsbUnderline;
		private Panel pnlSwitch;
		private RadioButton rbRTF;
		private RadioButton rbHTML;
		private TabControl tabEditor;
		private TabPage tabDesign;
		private TabPage tabSource;
		private RichTextBox rtbDesign;
		private TextBox txtSource;

		private bool mAllowRTF;
		private bool mUseRTF;
		private bool mLoading;
		private HorizontalAlignment mTextAlign = HorizontalAlignment.Left;

		public event EventHandler ContentModified;

		public HtmlEditorControl()
			: this(true)
		{
		}

		/// <summary>
		/// inAllowRTF false: an HTML-only editor.
		/// </summary>
		public HtmlEditorControl(bool inAllowRTF)
		{
			mAllowRTF = inAllowRTF;
			InitializeComponent();
			SetMode(false);
		}

		private void InitializeComponent()
		{
			this.tsTools = new ToolStrip();
			this.tsbBold = new ToolStripButton();
			this.tsbItalic = new ToolStripButton();
			this.tsbUnderline = new ToolStripButton();
			this.pnlSwitch = new Panel();
			this.rbRTF = new RadioButton();
			this.rbHTML = new RadioButton();
			this.tabEditor = new TabControl();
			this.tabDesign = new TabPage();
			this.tabSource = new TabPage();
			this.rtbDesign = new RichTextBox();
			this.txtSource = new TextBox();
			this.tsTools.SuspendLayout();
			this.pnlSwitch.SuspendLayout();
			this.tabEditor.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsTools
			// 
			this.tsTools.GripStyle = ToolStripGripStyle.Hidden;
			this.tsTools.Items.AddRange(new ToolStripItem[] { this.tsbBold, this.tsbItalic, this.tsbUnderline });
			this.tsTools.Name = "tsTools";
			this.tsbBold.Text = "B";
			this.tsbBold.Click += new EventHandler(this.tsbStyle_Click);
			this.tsbItalic.Text = "I";
			this.tsbItalic.Click += new EventHandler(this.tsbStyle_Click);
			this.tsbUnderline.Text = "U";
			this.tsbUnderline.Click += new EventHandler(this.tsbStyle_Click);
			// 
			// pnlSwitch
			// 
			this.pnlSwitch.Controls.Add(this.rbHTML);
			this.pnlSwitch.Controls.Add(this.rbRTF);
			this.pnlSwitch.Dock = DockStyle.Bottom;
			this.pnlSwitch.Height = 22;
			this.pnlSwitch.Name = "pnlSwitch";
			this.pnlSwitch.Visible = false;
			this.rbRTF.AutoSize = true;
			this.rbRTF.Location = new Point(2, 2);
			this.rbRTF.Name = "rbRTF";
			this.rbRTF.Text = "Rich text";
			this.rbRTF.Click += new EventHandler(this.rbSwitch_Click);
			this.rbHTML.AutoSize = true;
			this.rbHTML.Location = new Point(90, 2);
			this.rbHTML.Name = "rbHTML";
			this.rbHTML.Text = "HTML";
			this.rbHTML.Click += new EventHandler(this.rbSwitch_Click);
			// 
			// tabEditor
			// 
			this.tabEditor.Controls.Add(this.tabDesign);
			this.tabEditor.Controls.Add(this.tabSource);
			this.tabEditor.Dock = DockStyle.Fill;
			this.tabEditor.Name = "tabEditor";
			this.tabEditor.SelectedIndexChanged += new EventHandler(this.tabEditor_SelectedIndexChanged);
			this.tabDesign.Controls.Add(this.rtbDesign);
			this.tabDesign.Name = "tabDesign";
			this.tabDesign.Text = "Design";
			this.tabSource.Controls.Add(this.txtSource);
			this.tabSource.Name = "tabSource";
			this.tabSource.Text = "Source";
			// 
			// rtbDesign
			// 
			this.rtbDesign.Dock = DockStyle.Fill;
			this.rtbDesign.Name = "rtbDesign";
			this.rtbDesign.TextChanged += new EventHandler(this.Content_TextChanged);
			// 
			// txtSource
			// 
			this.txtSource.Dock = DockStyle.Fill;
			this.txtSource.Multiline = true;
			this.txtSource.Name = "txtSource";
			this.txtSource.ScrollBars = ScrollBars.Both;
			this.txtSource.WordWrap = false;
			this.txtSource.TextChanged += new EventHandler(this.Content_TextChanged);
			// 
			// HtmlEditorControl
			// 
			this.Controls.Add(this.tabEditor);
			this.Controls.Add(this.pnlSwitch);
			this.Controls.Add(this.tsTools);
			this.Name = "HtmlEditorControl";
			this.tsTools.ResumeLayout(false);
			this.pnlSwitch.ResumeLayout(false);
			this.tabEditor.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The text of the active kind: RTF when editing rich text, else the HTML source.
		/// </summary>
		public string MainText
		{
			get { return mUseRTF ? rtbDesign.Rtf : txtSource.Text; }
			set
			{
				string text = (value == null) ? string.Empty : value;
				mLoading = true;
				try
				{
					if (IsRtf(text))
					{
						rtbDesign.Rtf = text;
						if (mAllowRTF)
						{
							mUseRTF = true;
						}
						else
						{
							txtSource.Text = TextToHtml(rtbDesign.Text);
							mUseRTF = false;
						}
					}
					else
					{
						txtSource.Text = text;
						mUseRTF = false;
					}
					ShowMode();
				}
				finally
				{
					mLoading = false;
				}
			}
		}

		public string Html
		{
			get { return mUseRTF ? TextToHtml(rtbDesign.Text) : txtSource.Text; }
		}

		/// <summary>
		/// The RTF text; empty while editing HTML.
		/// </summary>
		public string RTF
		{
			get { return mUseRTF ? rtbDesign.Rtf : string.Empty; }
		}

		/// <summary>
		/// The plain text, without formatting or tags.
		/// </summary>
		public override string Text
		{
			get { return mUseRTF ? rtbDesign.Text : HtmlToText(txtSource.Text); }
		}

		public TextBox SourceTextBox
		{
			get { return txtSource; }
		}

		public bool DesignTabSelected
		{
			get { return tabEditor.SelectedTab == tabDesign; }
			set { tabEditor.SelectedTab = value ? tabDesign : tabSource; }
		}

		public bool PositionTop
		{
			get { return tabEditor.Alignment == TabAlignment.Top; }
			set { tabEditor.Alignment = value ? TabAlignment.Top : TabAlignment.Bottom; }
		}

		public bool ToolBarVisible
		{
			get { return tsTools.Visible; }
			set { tsTools.Visible = value; }
		}

		public HorizontalAlignment TextAlign
		{
			get { return mTextAlign; }
			set
			{
				mTextAlign = value;
				txtSource.TextAlign = value;
				bool loading = mLoading;
				mLoading = true;
				int start = rtbDesign.SelectionStart;
				int length = rtbDesign.SelectionLength;
				rtbDesign.SelectAll();
				rtbDesign.SelectionAlignment = value;
				rtbDesign.Select(start, length);
				mLoading = loading;
			}
		}

		/// <summary>
		/// Shows (inShowSwitch) the rich text / HTML switch, and when inUseRTF is given makes the
		/// editor that kind, converting the text it holds.
		/// </summary>
		public void SetSwitchFromRTFHTML(bool inShowSwitch, bool? inUseRTF = null)
		{
			pnlSwitch.Visible = inShowSwitch && mAllowRTF;
			if (inUseRTF.HasValue)
			{
				SetMode(inUseRTF.Value);
			}
		}

		/// <summary>
		/// Loads an item's texts: its RTF when it has one (inHasRTF), else its HTML, else its plain text.
		/// </summary>
		public void SetTexts(string inHtml, string inRtf, string inText, bool inHasRTF)
		{
			if (inHasRTF && mAllowRTF && !string.IsNullOrEmpty(inRtf))
			{
				MainText = inRtf;
			}
			else if (!string.IsNullOrEmpty(inHtml))
			{
				MainText = inHtml;
			}
			else
			{
				MainText = TextToHtml(inText);
			}
		}

		/// <summary>
		/// True while the editor holds rich text (RTF) rather than HTML.
		/// </summary>
		public bool UsesRTF
		{
			get { return mUseRTF; }
		}

		/// <summary>
		/// Whether the text is to be kept as RTF: so while rich text is edited. An empty text keeps
		/// the earlier choice (inCurrent).
		/// </summary>
		public bool ShouldUseRTF(bool inCurrent)
		{
			if (Text.Trim().Length == 0)
				return inCurrent && mAllowRTF;
			return mUseRTF;
		}

		/// <summary>
		/// Focuses the editor of the active kind.
		/// </summary>
		public void FocusText()
		{
			if (mUseRTF)
			{
				tabEditor.SelectedTab = tabDesign;
				rtbDesign.Focus();
			}
			else
			{
				FocusSource();
			}
		}

		public void FocusSource()
		{
			tabEditor.SelectedTab = tabSource;
			txtSource.Focus();
		}

		private void SetMode(bool inUseRTF)
		{
			inUseRTF = inUseRTF && mAllowRTF;
			bool loading = mLoading;
			mLoading = true;
			if (inUseRTF != mUseRTF)
			{
				if (inUseRTF)
					rtbDesign.Text = HtmlToText(txtSource.Text);
				else
					txtSource.Text = TextToHtml(rtbDesign.Text);
				mUseRTF = inUseRTF;
			}
			ShowMode();
			mLoading = loading;
		}

		/// <summary>
		/// Makes the active kind's box editable, refreshes the other one's converted view, and sets
		/// the switch.
		/// </summary>
		private void ShowMode()
		{
			bool loading = mLoading;
			mLoading = true;
			rtbDesign.ReadOnly = !mUseRTF;
			txtSource.ReadOnly = mUseRTF;
			tsTools.Enabled = mUseRTF;
			if (mUseRTF)
				txtSource.Text = TextToHtml(rtbDesign.Text);
			else
				rtbDesign.Text = HtmlToText(txtSource.Text);
			rbRTF.Checked = mUseRTF;
			rbHTML.Checked = !mUseRTF;
			mLoading = loading;
		}

		private static bool IsRtf(string inText)
		{
			return inText.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal);
		}

		/// <summary>
		/// Plain text as HTML: encoded, one line per &lt;br&gt;.
		/// </summary>
		private static string TextToHtml(string inText)
		{
			if (string.IsNullOrEmpty(inText))
				return string.Empty;
			string[] lines = inText.Replace("\r\n", "\n").Split('\n');
			StringBuilder html = new StringBuilder();
			for (int i = 0; i < lines.Length; i++)
			{
				if (i > 0)
					html.Append("<br>");
				html.Append(WebUtility.HtmlEncode(lines[i]));
			}
			return html.ToString();
		}

		/// <summary>
		/// The text of HTML: line breaks for &lt;br&gt; and paragraph ends, tags dropped, entities decoded.
		/// </summary>
		private static string HtmlToText(string inHtml)
		{
			if (string.IsNullOrEmpty(inHtml))
				return string.Empty;
			string text = Regex.Replace(inHtml, @"\r?\n", " ");
			text = Regex.Replace(text, @"<\s*br\s*/?\s*>|</\s*(p|div|li|tr)\s*>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]*>", string.Empty);
			return WebUtility.HtmlDecode(text).Replace("\n", Environment.NewLine);
		}

		private void tsbStyle_Click(object sender, EventArgs e)
		{
			FontStyle style = (sender == tsbBold) ? FontStyle.Bold : (sender == tsbItalic) ? FontStyle.Italic : FontStyle.Underline;
			Font font = rtbDesign.SelectionFont != null ? rtbDesign.SelectionFont : rtbDesign.Font;
			rtbDesign.SelectionFont = new Font(font, font.Style ^ style);
		}

		private void rbSwitch_Click(object sender, EventArgs e)
		{
			bool useRTF = (sender == rbRTF);
			if (useRTF != mUseRTF)
			{
				SetMode(useRTF);
				OnContentModified();
			}
		}

		private void tabEditor_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowMode();
		}

		private void Content_TextChanged(object sender, EventArgs e)
		{
			if (!mLoading)
				OnContentModified();
		}

		private void OnContentModified()
		{
			if (ContentModified != null)
				ContentModified(this, EventArgs.Empty);
		}
	}
}

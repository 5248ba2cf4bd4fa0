/*
 * Edits a brand's name and its four HTML panes (top, left, bottom, right) in a dialog, and
 * previews each pane in a web browser control loaded from a temporary HTML file. The constructor
 * loads the given Brand into the editor controls and renders the first tab. Switching tabs or
 * pressing Refresh Preview rewrites the selected tab's temp file and points its browser at it. OK
 * copies the editor contents back into the same Brand, sends it to the server through a web
 * service and stores the returned id, while Cancel only removes the temp files. Init creates the
 * five temp file names once, and RefreshPreview and DeleteTempFiles share them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
	public class BrandingForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Returns the same object passed to the constructor. After a successful OK it holds the
		/// edited values and the server's BrandID. After Cancel, this form has not written to it.
		/// </summary>
		public SurveyToGo.Logic.Brand Brand
		{
			get{return mBrand;}
		}

		#region Format strings for outputting servey content
		/// <summary>
		/// {0} is the top pane across all three columns, {1} the left 20% column, {2} the right 20%
		/// column and {3} the bottom pane. The middle 60% column stays empty.
		/// </summary>
		protected const string kFullPreviewFormat = "<HTML><body marginheight=\"0\" marginwidth=\"0\" topmargin=\"0\" leftmargin=\"0\"><TABLE width=\"100%\" style=\"FONT-SIZE: 10pt\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\" class=\"nospace\"><TR><TD colSpan=\"3\">{0}</TD></TR><TR><TD width=\"20%\">{1}</TD><TD width=\"60%\"></TD><TD width=\"20%\">{2}</TD></TR><TR><TD colSpan=\"3\">{3}</TD></TR></TABLE></body></HTML>";
		/// <summary>
		/// Wraps one pane's HTML in a body with zero margins. It is used for the four single-pane
		/// previews.
		/// </summary>
		protected const string kOnePaneFormat = "<HTML><body marginheight=\"0\" marginwidth=\"0\" topmargin=\"0\" leftmargin=\"0\">{0}</body></HTML>";
		#endregion

		/// <summary>
		/// Values 0 to 4 are matched against TabControl.SelectedIndex in RefreshPreview.
		/// </summary>
		protected enum ePanes
		{
			Top,
			Left,
			Bottom,
			Right,
			FullPreview
		}

		/// <summary>
		/// Init sets each of the five names to a temp path ending in ".html". A file exists on disk
		/// only between the RefreshPreview that writes it and the next DeleteTempFiles.
		/// </summary>
		protected string mTopFileName = null;
		protected string mBottomFileName = null;
		protected string mLeftFileName = null;
		protected string mRightFileName = null;
		protected string mFullFileName = null;
		/// <summary>
		/// The constructor replaces this default instance with the caller's Brand before Init runs.
		/// </summary>
		protected SurveyToGo.Logic.Brand mBrand = new SurveyToGo.Logic.Brand();
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageTop;
		private System.Windows.Forms.TabPage tabPagePreview;
		private System.Windows.Forms.ImageList imageList1;
		private SurveyToGo.ControlLib.HtmlEditorControl textBoxTopPane;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.WebBrowser axTopPane;
		private System.Windows.Forms.TabPage tabPageBottom;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.WebBrowser axBottomPane;
		private System.Windows.Forms.Splitter splitter2;
		private SurveyToGo.ControlLib.HtmlEditorControl textBoxBottomPane;
		private System.Windows.Forms.TabPage tabPageLeft;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.WebBrowser axLeftPane;
		private System.Windows.Forms.Splitter splitter3;
		private SurveyToGo.ControlLib.HtmlEditorControl textBoxLeftPane;
		private System.Windows.Forms.TabPage tabPageRight;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.WebBrowser axRightPane;
		private System.Windows.Forms.Splitter splitter4;
		private SurveyToGo.ControlLib.HtmlEditorControl textBoxRightPane;
		private System.Windows.Forms.TextBox textBoxBrandName;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.WebBrowser axFullPreview;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// A null inBrand makes Init throw when it reads mBrand.Name.
		/// </summary>
		public BrandingForm(SurveyToGo.Logic.Brand inBrand)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Init reads mBrand and the editor controls, so it must run after InitializeComponent
			// and after this assignment.
			mBrand = inBrand;

			Init();
		}

		protected void Init()
		{
			// GetTempFileName creates an empty .tmp file. It is deleted and the name gets ".html"
			// so the browser renders the written content as HTML.
			mTopFileName = Path.GetTempFileName();
			File.Delete(mTopFileName);
			mTopFileName += ".html";

			mBottomFileName = Path.GetTempFileName();
			File.Delete(mBottomFileName);
			mBottomFileName += ".html";

			mLeftFileName = Path.GetTempFileName();
			File.Delete(mLeftFileName);
			mLeftFileName += ".html";

			mRightFileName = Path.GetTempFileName();
			File.Delete(mRightFileName);
			mRightFileName += ".html";

			mFullFileName = Path.GetTempFileName();
			File.Delete(mFullFileName);
			mFullFileName += ".html";

			// The editors are filled through MainText, but RefreshPreview and Commit read them
			// back through Html.
			textBoxBrandName.Text = mBrand.Name;
			textBoxTopPane.MainText = mBrand.TopPane;
			textBoxBottomPane.MainText = mBrand.BottomPane;
			textBoxLeftPane.MainText = mBrand.LeftPane;
			textBoxRightPane.MainText = mBrand.RightPane;		
		
			// SelectedIndex is 0 at this point, so only the top pane preview is rendered on open.
			RefreshPreview();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrandingForm));
			this.panelTop = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.textBoxBrandName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageTop = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.axTopPane = new System.Windows.Forms.WebBrowser();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.textBoxTopPane = new SurveyToGo.ControlLib.HtmlEditorControl(false);
			this.tabPageLeft = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.axLeftPane = new System.Windows.Forms.WebBrowser();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.textBoxLeftPane = new SurveyToGo.ControlLib.HtmlEditorControl(false);
			this.tabPageBottom = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.axBottomPane = new System.Windows.Forms.WebBrowser();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.textBoxBottomPane = new SurveyToGo.ControlLib.HtmlEditorControl(false);
			this.tabPageRight = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.axRightPane = new System.Windows.Forms.WebBrowser();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.textBoxRightPane = new SurveyToGo.ControlLib.HtmlEditorControl(false);
			this.tabPagePreview = new System.Windows.Forms.TabPage();
			this.panel5 = new System.Windows.Forms.Panel();
			this.axFullPreview = new System.Windows.Forms.WebBrowser();
			this.panelTop.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageTop.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabPageLeft.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabPageBottom.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabPageRight.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabPagePreview.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.button1);
			this.panelTop.Controls.Add(this.textBoxBrandName);
			this.panelTop.Controls.Add(this.label1);
			this.panelTop.Controls.Add(this.buttonCancel);
			this.panelTop.Controls.Add(this.buttonOK);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(794, 48);
			this.panelTop.TabIndex = 10;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.ImageList = this.imageList1;
			this.button1.Location = new System.Drawing.Point(352, 13);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(152, 23);
			this.button1.TabIndex = 100;
			this.button1.Text = "&Refresh Preview";
			this.button1.Click += new System.EventHandler(this.buttonRefreshPreview_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// textBoxBrandName
			// 
			this.textBoxBrandName.Location = new System.Drawing.Point(104, 14);
			this.textBoxBrandName.Name = "textBoxBrandName";
			this.textBoxBrandName.Size = new System.Drawing.Size(192, 21);
			this.textBoxBrandName.TabIndex = 11;
			this.textBoxBrandName.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 17);
			this.label1.TabIndex = 10;
			this.label1.Text = "&Brand Name:";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancel.ImageList = this.imageList1;
			this.buttonCancel.Location = new System.Drawing.Point(600, 13);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(96, 23);
			this.buttonCancel.TabIndex = 300;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOK.ImageList = this.imageList1;
			this.buttonOK.Location = new System.Drawing.Point(512, 13);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 200;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageTop);
			this.tabControl1.Controls.Add(this.tabPageLeft);
			this.tabControl1.Controls.Add(this.tabPageBottom);
			this.tabControl1.Controls.Add(this.tabPageRight);
			this.tabControl1.Controls.Add(this.tabPagePreview);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(0, 48);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(794, 470);
			this.tabControl1.TabIndex = 400;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageTop
			// 
			this.tabPageTop.Controls.Add(this.panel1);
			this.tabPageTop.Controls.Add(this.splitter1);
			this.tabPageTop.Controls.Add(this.textBoxTopPane);
			this.tabPageTop.ImageIndex = 0;
			this.tabPageTop.Location = new System.Drawing.Point(4, 23);
			this.tabPageTop.Name = "tabPageTop";
			this.tabPageTop.Size = new System.Drawing.Size(786, 443);
			this.tabPageTop.TabIndex = 0;
			this.tabPageTop.Text = "Top Pane";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.axTopPane);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 227);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(786, 216);
			this.panel1.TabIndex = 2;
			// 
			// axTopPane
			// 
			this.axTopPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axTopPane.Location = new System.Drawing.Point(0, 0);
			this.axTopPane.Size = new System.Drawing.Size(786, 216);
			this.axTopPane.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 224);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(786, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// textBoxTopPane
			// 
			this.textBoxTopPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxTopPane.Location = new System.Drawing.Point(0, 0);
			this.textBoxTopPane.Name = "textBoxTopPane";
			this.textBoxTopPane.Size = new System.Drawing.Size(786, 224);
			this.textBoxTopPane.TabIndex = 12;
			// 
			// tabPageLeft
			// 
			this.tabPageLeft.Controls.Add(this.panel3);
			this.tabPageLeft.Controls.Add(this.splitter3);
			this.tabPageLeft.Controls.Add(this.textBoxLeftPane);
			this.tabPageLeft.ImageIndex = 2;
			this.tabPageLeft.Location = new System.Drawing.Point(4, 23);
			this.tabPageLeft.Name = "tabPageLeft";
			this.tabPageLeft.Size = new System.Drawing.Size(786, 443);
			this.tabPageLeft.TabIndex = 6;
			this.tabPageLeft.Text = "Left Pane";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.axLeftPane);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 227);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(786, 216);
			this.panel3.TabIndex = 2;
			// 
			// axLeftPane
			// 
			this.axLeftPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axLeftPane.Location = new System.Drawing.Point(0, 0);
			this.axLeftPane.Size = new System.Drawing.Size(786, 216);
			this.axLeftPane.TabIndex = 0;
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point(0, 224);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(786, 3);
			this.splitter3.TabIndex = 1;
			this.splitter3.TabStop = false;
			// 
			// textBoxLeftPane
			// 
			this.textBoxLeftPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxLeftPane.Location = new System.Drawing.Point(0, 0);
			this.textBoxLeftPane.Name = "textBoxLeftPane";
			this.textBoxLeftPane.Size = new System.Drawing.Size(786, 224);
			this.textBoxLeftPane.TabIndex = 30;
			// 
			// tabPageBottom
			// 
			this.tabPageBottom.Controls.Add(this.panel2);
			this.tabPageBottom.Controls.Add(this.splitter2);
			this.tabPageBottom.Controls.Add(this.textBoxBottomPane);
			this.tabPageBottom.ImageIndex = 1;
			this.tabPageBottom.Location = new System.Drawing.Point(4, 23);
			this.tabPageBottom.Name = "tabPageBottom";
			this.tabPageBottom.Size = new System.Drawing.Size(786, 443);
			this.tabPageBottom.TabIndex = 5;
			this.tabPageBottom.Text = "Bottom Pane";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.axBottomPane);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 227);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(786, 216);
			this.panel2.TabIndex = 2;
			// 
			// axBottomPane
			// 
			this.axBottomPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axBottomPane.Location = new System.Drawing.Point(0, 0);
			this.axBottomPane.Size = new System.Drawing.Size(786, 216);
			this.axBottomPane.TabIndex = 0;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 224);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(786, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// textBoxBottomPane
			// 
			this.textBoxBottomPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxBottomPane.Location = new System.Drawing.Point(0, 0);
			this.textBoxBottomPane.Name = "textBoxBottomPane";
			this.textBoxBottomPane.Size = new System.Drawing.Size(786, 224);
			this.textBoxBottomPane.TabIndex = 25;
			// 
			// tabPageRight
			// 
			this.tabPageRight.Controls.Add(this.panel4);
			this.tabPageRight.Controls.Add(this.splitter4);
			this.tabPageRight.Controls.Add(this.textBoxRightPane);
			this.tabPageRight.ImageIndex = 3;
			this.tabPageRight.Location = new System.Drawing.Point(4, 23);
			this.tabPageRight.Name = "tabPageRight";
			this.tabPageRight.Size = new System.Drawing.Size(786, 443);
			this.tabPageRight.TabIndex = 7;
			this.tabPageRight.Text = "Right Pane";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.axRightPane);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 227);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(786, 216);
			this.panel4.TabIndex = 2;
			// 
			// axRightPane
			// 
			this.axRightPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axRightPane.Location = new System.Drawing.Point(0, 0);
			this.axRightPane.Size = new System.Drawing.Size(786, 216);
			this.axRightPane.TabIndex = 0;
			// 
			// splitter4
			// 
			this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter4.Location = new System.Drawing.Point(0, 224);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(786, 3);
			this.splitter4.TabIndex = 1;
			this.splitter4.TabStop = false;
			// 
			// textBoxRightPane
			// 
			this.textBoxRightPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxRightPane.Location = new System.Drawing.Point(0, 0);
			this.textBoxRightPane.Name = "textBoxRightPane";
			this.textBoxRightPane.Size = new System.Drawing.Size(786, 224);
			this.textBoxRightPane.TabIndex = 35;
			// 
			// tabPagePreview
			// 
			this.tabPagePreview.Controls.Add(this.panel5);
			this.tabPagePreview.ImageIndex = 4;
			this.tabPagePreview.Location = new System.Drawing.Point(4, 23);
			this.tabPagePreview.Name = "tabPagePreview";
			this.tabPagePreview.Size = new System.Drawing.Size(786, 443);
			this.tabPagePreview.TabIndex = 4;
			this.tabPagePreview.Text = "Full Preview";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.axFullPreview);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(786, 443);
			this.panel5.TabIndex = 0;
			// 
			// axFullPreview
			// 
			this.axFullPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axFullPreview.Location = new System.Drawing.Point(0, 0);
			this.axFullPreview.Size = new System.Drawing.Size(786, 443);
			this.axFullPreview.TabIndex = 40;
			// 
			// BrandingForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(794, 518);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panelTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 550);
			this.Name = "BrandingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Branding Editor";
			this.panelTop.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageTop.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabPageLeft.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabPageBottom.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabPageRight.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.tabPagePreview.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Refreshes the preview pane
		/// </summary>
		protected void RefreshPreview()
		{
			// Every temp file is removed, but only the selected pane's file is written again
			// below. The other browsers keep whatever they last loaded.
			DeleteTempFiles();

			StreamWriter wOut;

			// The cast relies on the tab pages being added in the same order as ePanes (Top, Left,
			// Bottom, Right, Full Preview). Reordering either one makes a tab render another
			// pane's HTML. An index with no matching member, such as -1, writes nothing.
			ePanes pane = (ePanes) tabControl1.SelectedIndex;
			switch (pane)
			{
				case ePanes.Top:
					wOut = new StreamWriter(mTopFileName);
					// A null Html is formatted as an empty string. For example, "<b>Hi</b>"
					// produces the body tag with zero margins, then "<b>Hi</b>", then
					// "</body></HTML>".
					wOut.Write(String.Format(kOnePaneFormat, textBoxTopPane.Html));
					wOut.Close();

					// Navigate comes after Close, so the browser loads a file that is fully
					// written and no longer held open by the writer.
					axTopPane.Navigate(mTopFileName);
					break;

				case ePanes.Bottom:
					wOut = new StreamWriter(mBottomFileName);
					wOut.Write(String.Format(kOnePaneFormat, textBoxBottomPane.Html));
					wOut.Close();

					axBottomPane.Navigate(mBottomFileName);
					break;

				case ePanes.Left:
					wOut = new StreamWriter(mLeftFileName);
					wOut.Write(String.Format(kOnePaneFormat, textBoxLeftPane.Html));
					wOut.Close();

					axLeftPane.Navigate(mLeftFileName);
					break;

				case ePanes.Right:
					wOut = new StreamWriter(mRightFileName);
					wOut.Write(String.Format(kOnePaneFormat, textBoxRightPane.Html));
					wOut.Close();

					axRightPane.Navigate(mRightFileName);
					break;

				case ePanes.FullPreview:
					wOut = new StreamWriter(mFullFileName);
					// The argument order (top, left, right, bottom) must match the placeholders in
					// kFullPreviewFormat. The pane HTML is passed as an argument, not as the
					// format, so braces inside it are written as they are.
					string fullHtml = String.Format(kFullPreviewFormat, textBoxTopPane.Html, textBoxLeftPane.Html, textBoxRightPane.Html, textBoxBottomPane.Html);
					wOut.Write(fullHtml);
					wOut.Close();

					axFullPreview.Navigate(mFullFileName);
					break;

			}
		}

		/// <summary>
		/// Form.CancelButton points at this button, so Escape also runs this handler. Setting
		/// DialogResult closes the form when it is shown modally.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DeleteTempFiles();
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Unlike buttonCancel, this button has no DialogResult set in the designer. The form
		/// therefore closes only when the DialogResult assignment below is reached.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Commit runs first. If it throws, DialogResult is not set and the temp files are left
			// in place.
			Commit();
			DeleteTempFiles();
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Every tab change re-renders only the newly selected tab. Other tabs keep their last
		/// loaded page until they are selected again.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshPreview();
		}

		/// <summary>
		/// Deletes temp geneerate html files
		/// </summary>
		private void DeleteTempFiles()
		{
			// Each delete has its own try so one failure does not skip the rest.
			try{File.Delete(mTopFileName);}catch{}
			try{File.Delete(mLeftFileName);}catch{}
			try{File.Delete(mRightFileName);}catch{}
			try{File.Delete(mBottomFileName);}catch{}
			try{File.Delete(mFullFileName);}catch{}
		}


		/// <summary>
		/// Re-renders only the selected tab, which picks up edits made since the last render.
		/// </summary>
		private void buttonRefreshPreview_Click(object sender, System.EventArgs e)
		{
			RefreshPreview();
		}

		/// <summary>
		/// mBrand is the instance given to the constructor, so the caller's Brand receives the
		/// edits even when the server call fails.
		/// </summary>
		protected void Commit()
		{
			// The name is copied as typed, so an empty text box gives the brand an empty name.
			mBrand.Name = textBoxBrandName.Text;
			// A null Html is stored as String.Empty, so after Commit none of the four pane fields
			// is null.
			mBrand.TopPane = textBoxTopPane.Html == null ? String.Empty : textBoxTopPane.Html;
			mBrand.BottomPane = textBoxBottomPane.Html == null ? String.Empty : textBoxBottomPane.Html;
			mBrand.LeftPane = textBoxLeftPane.Html == null ? String.Empty : textBoxLeftPane.Html;
			mBrand.RightPane = textBoxRightPane.Html == null ? String.Empty : textBoxRightPane.Html;

			// The brand is wrapped in a one-item Brands collection, and SaveToDataSet fills the
			// DataSet that SetBrand takes.
			SurveyToGo.Logic.Brands brands = new SurveyToGo.Logic.Brands();
			brands.Add(mBrand);
			DataSet brandset = new DataSet();
			brands.SaveToDataSet(ref brandset);
			// The returned id is the only success signal checked here. The auth header flags are
			// read only when it is 0.
			int bid = WebServices.DBMain.Service.SetBrand(brandset);
			// A returned id of 0 means the server rejected the brand. The auth header flags are
			// checked in order, with not authorized before not logged in.
			if (bid == 0)
			{
				if (WebServices.DBMain.AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException("You are not authorized to create new brands for this organization");
				else if (WebServices.DBMain.AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(WebServices.DBMain.AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Could not commit new brand to the server");
			}
			// BrandID is set only after a nonzero id comes back.
			mBrand.BrandID = bid;
			
		}
	}
}

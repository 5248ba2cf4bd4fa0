/*
 * Hosts a web preview of the survey in a browser, with a toolbar, an options drop-down and a
 * "survey was modified" banner. Survey-engine handlers show the banner when the survey changes and
 * hide it once it is saved. They also toggle the toolbar buttons, and most of them call
 * RefreshPreview. The FullPreview, WebProperties and Save events pass toolbar and link clicks out
 * to the host. The first two trigger a refresh only when their handler returns true. The option
 * menu items store the chosen pagination mode and the ignore-rules flag on the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SurveyToGo.Builder.PeviewControls
{
    /// <summary>
    /// Summary description for PreviewControlWeb.
    /// </summary>
    public class PreviewControlWeb : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Handlers return true when the preview should be reloaded afterwards; with several
        /// subscribers, C# multicast delegates yield only the last subscriber's return value.
        /// </summary>
        public delegate bool PreviewWebEventHandler();

        #region Members
        /// <summary>
        /// Query template for the survey page; the format arguments fill, in order, the survey id,
        /// user info, question index, paging mode, the use-rules flag and the language.
        /// </summary>
        protected const string kUrlFormat = "SelectSurveyForm.aspx?iID={0}&userInfo={1}&quesIdx={2}&pagingMode={3}&useRules={4}&sLang={5}";
        #endregion

        #region General

        public event PreviewWebEventHandler FullPreview;
        public event PreviewWebEventHandler WebProperties;
        public event PreviewWebEventHandler Save;
        /// <summary>
        /// Does nothing when no one subscribes; otherwise the preview is refreshed only if the
        /// handler answers true.
        /// </summary>
        protected void OnFullPreview()
        {
            if ((null != FullPreview) && FullPreview())
                RefreshPreview();
        }

        protected void OnWebProperties()
        {
            if ((null != WebProperties) && WebProperties())
                RefreshPreview();
        }

        /// <summary>
        /// Unlike the other raisers, the handler's return value is not used here and no refresh
        /// follows directly.
        /// </summary>
        protected void OnSave()
        {
            if (null != Save)
               Save();
        }

        public bool IsActive { get { return false; } set{} }

        protected bool mIsActive = true;
        /// <summary>
        /// Holds the Index of the checked pagination submenu item: 0 Regular, 1 all questions in
        /// one page, 2 single question per page. The default 2 matches the item checked at design
        /// time.
        /// </summary>
        protected int mPagingMode = 2;
        protected SurveyToGo.SurveyModel.SurveyEngine mSurveyEngine;

        #endregion

        #region Designer generated code

        private System.Windows.Forms.WebBrowser webSurvey;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageListToolBar;
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton tbBtnProps;
        private System.Windows.Forms.ToolBarButton tbBtnFullPreview;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.LinkLabel linkSaveSurevey;
        private System.Windows.Forms.Label lblModified;
        private System.Windows.Forms.ToolBarButton tbBtnIsActive;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.Panel panelSurveyChanged;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton tbBtnOptions;
        private System.Windows.Forms.MenuItem mitPaginationMode;
        private System.Windows.Forms.MenuItem mitIgnoreRules;
        private System.Windows.Forms.MenuItem mitPaginationRegular;
        private System.Windows.Forms.MenuItem mitPaginationOnePage;
        private System.Windows.Forms.MenuItem mitPaginationOneQuesInPage;
        private System.Windows.Forms.ContextMenu ctxtMenuOptions;

        #endregion

        #region CTOR
        public PreviewControlWeb()
        {
        }
        #endregion
        #region Init

        public void Init(SurveyToGo.SurveyModel.SurveyEngine inSurveyEngine)
        {
        }

        #endregion

        #region disposal
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewControlWeb));
            this.webSurvey = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.tbBtnIsActive = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbBtnProps = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbBtnFullPreview = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbBtnOptions = new System.Windows.Forms.ToolBarButton();
            this.ctxtMenuOptions = new System.Windows.Forms.ContextMenu();
            this.mitPaginationMode = new System.Windows.Forms.MenuItem();
            this.mitPaginationRegular = new System.Windows.Forms.MenuItem();
            this.mitPaginationOnePage = new System.Windows.Forms.MenuItem();
            this.mitPaginationOneQuesInPage = new System.Windows.Forms.MenuItem();
            this.mitIgnoreRules = new System.Windows.Forms.MenuItem();
            this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
            this.linkSaveSurevey = new System.Windows.Forms.LinkLabel();
            this.lblModified = new System.Windows.Forms.Label();
            this.panelSurveyChanged = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panelSurveyChanged.SuspendLayout();
            this.SuspendLayout();
            // 
            // webSurvey
            // 
            this.webSurvey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webSurvey.Location = new System.Drawing.Point(0, 40);
            this.webSurvey.Name = "webSurvey";
            this.webSurvey.Size = new System.Drawing.Size(656, 352);
            this.webSurvey.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolBarMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(656, 40);
            this.panel1.TabIndex = 2;
            // 
            // toolBarMain
            // 
            this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarMain.AutoSize = false;
            this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbBtnIsActive,
            this.toolBarButton2,
            this.tbBtnProps,
            this.toolBarButton1,
            this.tbBtnFullPreview,
            this.toolBarButton3,
            this.tbBtnOptions});
            this.toolBarMain.ButtonSize = new System.Drawing.Size(90, 24);
            this.toolBarMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarMain.DropDownArrows = true;
            this.toolBarMain.ImageList = this.imageListToolBar;
            this.toolBarMain.Location = new System.Drawing.Point(2, 5);
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ShowToolTips = true;
            this.toolBarMain.Size = new System.Drawing.Size(580, 32);
            this.toolBarMain.TabIndex = 3;
            this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // tbBtnIsActive
            // 
            this.tbBtnIsActive.ImageIndex = 3;
            this.tbBtnIsActive.Name = "tbBtnIsActive";
            this.tbBtnIsActive.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbBtnIsActive.Text = "Disable";
            this.tbBtnIsActive.ToolTipText = "Press to de-activate the web previewer";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBtnProps
            // 
            this.tbBtnProps.Enabled = false;
            this.tbBtnProps.ImageIndex = 0;
            this.tbBtnProps.Name = "tbBtnProps";
            this.tbBtnProps.Text = " Properties ";
            this.tbBtnProps.ToolTipText = "Open WebClient Properties Screen";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBtnFullPreview
            // 
            this.tbBtnFullPreview.Enabled = false;
            this.tbBtnFullPreview.ImageIndex = 1;
            this.tbBtnFullPreview.Name = "tbBtnFullPreview";
            this.tbBtnFullPreview.Text = " Full Preview    ";
            this.tbBtnFullPreview.ToolTipText = "Open WebClient Full-Preview Screen";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Name = "toolBarButton3";
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBtnOptions
            // 
            this.tbBtnOptions.DropDownMenu = this.ctxtMenuOptions;
            this.tbBtnOptions.Enabled = false;
            this.tbBtnOptions.ImageIndex = 4;
            this.tbBtnOptions.Name = "tbBtnOptions";
            this.tbBtnOptions.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbBtnOptions.Text = "Options      ";
            // 
            // ctxtMenuOptions
            // 
            this.ctxtMenuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mitPaginationMode,
            this.mitIgnoreRules});
            // 
            // mitPaginationMode
            // 
            this.mitPaginationMode.Index = 0;
            this.mitPaginationMode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mitPaginationRegular,
            this.mitPaginationOnePage,
            this.mitPaginationOneQuesInPage});
            this.mitPaginationMode.Text = "Pagination Mode";
            // 
            // mitPaginationRegular
            // 
            this.mitPaginationRegular.Index = 0;
            this.mitPaginationRegular.RadioCheck = true;
            this.mitPaginationRegular.Text = "Regular";
            this.mitPaginationRegular.Click += new System.EventHandler(this.mitOptions_Click);
            // 
            // mitPaginationOnePage
            // 
            this.mitPaginationOnePage.Index = 1;
            this.mitPaginationOnePage.RadioCheck = true;
            this.mitPaginationOnePage.Text = "All questions in one page";
            this.mitPaginationOnePage.Click += new System.EventHandler(this.mitOptions_Click);
            // 
            // mitPaginationOneQuesInPage
            // 
            this.mitPaginationOneQuesInPage.Checked = true;
            this.mitPaginationOneQuesInPage.Index = 2;
            this.mitPaginationOneQuesInPage.RadioCheck = true;
            this.mitPaginationOneQuesInPage.Text = "Single question in Page";
            this.mitPaginationOneQuesInPage.Click += new System.EventHandler(this.mitOptions_Click);
            // 
            // mitIgnoreRules
            // 
            this.mitIgnoreRules.Checked = true;
            this.mitIgnoreRules.Index = 1;
            this.mitIgnoreRules.Text = "Ignore Rules";
            this.mitIgnoreRules.Click += new System.EventHandler(this.mitOptions_Click);
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolBar.Images.SetKeyName(0, "");
            this.imageListToolBar.Images.SetKeyName(1, "");
            this.imageListToolBar.Images.SetKeyName(2, "");
            this.imageListToolBar.Images.SetKeyName(3, "");
            this.imageListToolBar.Images.SetKeyName(4, "");
            // 
            // linkSaveSurevey
            // 
            this.linkSaveSurevey.AutoSize = true;
            this.linkSaveSurevey.LinkArea = new System.Windows.Forms.LinkArea(6, 4);
            this.linkSaveSurevey.Location = new System.Drawing.Point(12, 28);
            this.linkSaveSurevey.Name = "linkSaveSurevey";
            this.linkSaveSurevey.Size = new System.Drawing.Size(244, 18);
            this.linkSaveSurevey.TabIndex = 1;
            this.linkSaveSurevey.TabStop = true;
            this.linkSaveSurevey.Text = "Click here to save the survey and refresh.";
            this.linkSaveSurevey.UseCompatibleTextRendering = true;
            this.linkSaveSurevey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSaveSurevey_LinkClicked);
            // 
            // lblModified
            // 
            this.lblModified.AutoSize = true;
            this.lblModified.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModified.ForeColor = System.Drawing.Color.Red;
            this.lblModified.Location = new System.Drawing.Point(12, 12);
            this.lblModified.Name = "lblModified";
            this.lblModified.Size = new System.Drawing.Size(174, 13);
            this.lblModified.TabIndex = 2;
            this.lblModified.Text = "The survey was modified!";
            // 
            // panelSurveyChanged
            // 
            this.panelSurveyChanged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSurveyChanged.BackColor = System.Drawing.Color.White;
            this.panelSurveyChanged.Controls.Add(this.linkSaveSurevey);
            this.panelSurveyChanged.Controls.Add(this.lblModified);
            this.panelSurveyChanged.Location = new System.Drawing.Point(2, 42);
            this.panelSurveyChanged.Name = "panelSurveyChanged";
            this.panelSurveyChanged.Size = new System.Drawing.Size(635, 56);
            this.panelSurveyChanged.TabIndex = 3;
            this.panelSurveyChanged.Visible = false;
            // 
            // PreviewControlWeb
            // 
            this.Controls.Add(this.panelSurveyChanged);
            this.Controls.Add(this.webSurvey);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PreviewControlWeb";
            this.Size = new System.Drawing.Size(656, 392);
            this.panel1.ResumeLayout(false);
            this.panelSurveyChanged.ResumeLayout(false);
            this.panelSurveyChanged.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// The base call comes first so the control's own VisibleChanged subscribers run before the
        /// preview reloads.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            RefreshPreview();
        }

        public void RefreshPreview()
        {
        }
        private void mSurveyEngine_SealedChanged(object sender, EventArgs e)
        {

        }

        private void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
        {
        }

        private void mSurveyEngine_SurveyChanged(object sender, EventArgs e)
        {
            // The banner sits at (2,42), overlapping the top of the fill-docked browser, so it is
            // brought to the front to stay visible over it.
            panelSurveyChanged.Visible = true;
            panelSurveyChanged.BringToFront();
        }

        private void mSurveyEngine_SurveyLoaded(object sender, EventArgs e)
        {

            RefreshPreview();
            // Because && short-circuits, SurveyStore is read only when IsActive is true.
            this.tbBtnFullPreview.Enabled = IsActive && 
                            this.mSurveyEngine.SurveyStore != null;
            this.tbBtnProps.Enabled = IsActive && 
                            this.mSurveyEngine.SurveyStore != null;
            this.tbBtnOptions.Enabled = IsActive;
        }

        /// <summary>
        /// Clears the modified banner and re-enables the buttons from IsActive alone, without the
        /// SurveyStore check made on load.
        /// </summary>
        private void mSurveyEngine_SurveySaved(object sender, EventArgs e)
        {
            panelSurveyChanged.Visible = false;
            RefreshPreview();
            this.tbBtnFullPreview.Enabled = IsActive;
            this.tbBtnProps.Enabled = IsActive;
            this.tbBtnOptions.Enabled = IsActive;
        }
        #endregion

        /// <summary>
        /// Only part of the label text is a link (LinkArea starting at 6, length 4); clicking it
        /// raises Save through OnSave.
        /// </summary>
        private void linkSaveSurevey_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnSave();
        }

        /// <summary>
        /// Separators and the Options drop-down are not matched here; the Options choices arrive
        /// through mitOptions_Click instead.
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            
            if (e.Button == this.tbBtnFullPreview)
            {
                this.OnFullPreview();
            }
            else if (e.Button == this.tbBtnProps)
            {
                this.OnWebProperties();
            }
            else if (e.Button == this.tbBtnIsActive)
            {
                // The toggle button's current caption decides the new state: a caption of "Enable"
                // requests activation, and any other caption requests deactivation.
                this.IsActive = (e.Button.Text == "Enable");
            }
        }

        #region Event Handlers

        private void mSurveyEngine_StructureChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        /// <summary>
        /// Ignore Rules flips its own check mark. A pagination item becomes the only checked one
        /// among its siblings, and its Index becomes mPagingMode. For example, picking "All
        /// questions in one page" (Index 1) sets mode 1, which forces Ignore Rules on and disables
        /// it. Picking Regular (0) afterwards re-enables the item but leaves it checked.
        /// </summary>
        private void mitOptions_Click(object sender, EventArgs e)
        {
            MenuItem lSender = (MenuItem)sender;
            if (lSender == this.mitIgnoreRules)
                lSender.Checked = !lSender.Checked;
            else
            {
                foreach (MenuItem lMItem in this.mitPaginationMode.MenuItems)
                    lMItem.Checked = lMItem == lSender;
                this.mPagingMode = lSender.Index;
            }

            // Mode 1 runs with rules ignored, so the box is forced on whatever the user chose
            // before.
            if (this.mPagingMode == 1)
                this.mitIgnoreRules.Checked = true;

            this.mitIgnoreRules.Enabled = (this.mPagingMode != 1);
            RefreshPreview();
        }

        #endregion
    }
}

/*
 * Hosts an operations control panel above an operations grid in a horizontal split whose top panel
 * is fixed, and serves as a tab through TabManager.IInnerTab. After construction one MyInit
 * overload must be called: the project one takes an ALVATRAProvider and project, the folder one an
 * APIProvider, folder ID and survey ID. Both hand the grid to the control panel and store the
 * flags that decide whether the assign button shows and what GetTabData reports. Only the folder
 * overload subscribes to ShowAssignments, which opens AssignSubjects for the folder or survey. The
 * remaining IInnerTab members return fixed answers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using SurveyToGo;
using SurveyToGo.ClientInterface;
using ALVATRA;
using EVVAVEL.OperatorConsole.Operations;
using SurveyToGo.ClientAPI;
using SurveyToGo.SMC.Execution;


namespace EVVAVEL.OperatorConsole
{
    public class OperationsPanel : UserControl , TabManager.IInnerTab
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Receives gridControl in MyInit and fills it.
        /// </summary>
        private ProjectOperationControlPanel controlPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private OperationGridV2 gridControl;
        SOProject mProject;
        eFlags mFlags;
        int mFolderID;
        Guid mSurveyID;
        
        /// <summary>
        /// Holds the client, survey or folder name, depending on tab kind, and is saved as a tab
        /// parameter.
        /// </summary>
        string mIInnerTabItemName;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.controlPanel = new ProjectOperationControlPanel();
            this.gridControl = new OperationGridV2();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.controlPanel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridControl);
            this.splitContainer1.Size = new System.Drawing.Size(786, 656);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 2;
            // 
            // controlPanel
            // 
            this.controlPanel.AutoSize = true;
            this.controlPanel.BackColor = System.Drawing.SystemColors.Control;
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(0, 0);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.ShowAssign = false;
            this.controlPanel.ShowIncludeInactiveSurveysCheckBox = true;
            this.controlPanel.Size = new System.Drawing.Size(786, 230);
            this.controlPanel.TabIndex = 0;
            // 
            // gridControl
            // 
            this.gridControl.DefaultSortColumn = eSubjectExecutionDateColumns.UploadTime;
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.Name = "gridControl";
            this.gridControl.ShowContextMenu = true;
            this.gridControl.Size = new System.Drawing.Size(786, 422);
            this.gridControl.TabIndex = 2;
            // 
            // OperationsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "OperationsPanel";
            this.Size = new System.Drawing.Size(786, 656);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
       
        /// <summary>
        /// Combined bitwise: ShowAssign toggles the assign button, the other bits pick the tab kind
        /// GetTabData reports.
        /// </summary>
        [Flags]
        public enum eFlags
        {
            None = 0, 
            ShowAssign = 1, 
            IsFolderTab = 2, 
            IsFolderSurveyTab = 4,
            IsProjectTab = 8,
            IsProjectSurveyTab = 16
        }
        

        #region IInnerTab Members

        public event EventHandler CloseTab;
        public OperationsPanel()
        {
            InitializeComponent();
        }

        public bool ShowIncludeInactiveSurveysCheckBox
        {
            get
            {
                return controlPanel.ShowIncludeInactiveSurveysCheckBox;
            }

            set
            {
                controlPanel.ShowIncludeInactiveSurveysCheckBox = value;
            }
        }


        ISTGAPI GetAPI()
        {
            return StaticUtils.STGAPI;
        }
       
        /// <summary>
        /// Uses no survey (Guid.Empty), the default from CommonSettings for inactive surveys, and
        /// the client name as the tab item name.
        /// </summary>
        public void MyInit(ALVATRAProvider inAPI, SOProject inProject, string inClientName, SurveyToGo.ClientInterface.Surveys.IResultFilter inBaseFilter, eFlags inFlags)
        {
            MyInit(inAPI, inProject, inBaseFilter, inFlags, Guid.Empty, CommonSettings.IncludeInactiveSurveys, inClientName);
        }

        public void MyInit(ALVATRAProvider inAPI, SOProject inProject, SurveyToGo.ClientInterface.Surveys.IResultFilter inBaseFilter, eFlags inFlags, Guid inSurveyID, bool inIncludeInactiveDefault, string inIInnerTabItemName)
        {
            mProject = inProject;
            controlPanel.MyInit(inAPI, mProject, this.gridControl, GenUtils.GetFullRowSelectionMode(), GenUtils.GetGroupByMode(), inIncludeInactiveDefault, inBaseFilter, inSurveyID);
            mIInnerTabItemName = inIInnerTabItemName;
            mSurveyID = inSurveyID;
            mFlags = inFlags;
            // For example, inFlags = ShowAssign | IsProjectTab (9) gives 9 & 1 = 1, so the button
            // is shown.
            controlPanel.ShowAssign = (0 != (mFlags & eFlags.ShowAssign));
        }

        public void MyInit(APIProvider inAPI, int inFolderID, Guid inSurveyID, SurveyToGo.ClientInterface.Surveys.IResultFilter inBaseFilter, eFlags inFlags, string inIInnerTabItemName)
        {
            controlPanel.MyInit(inAPI, inSurveyID, inFolderID, this.gridControl, GenUtils.GetFullRowSelectionMode(), GenUtils.GetGroupByMode(), inBaseFilter);
            // Only this overload wires the assignments event; the project overload leaves
            // mFolderID unset.
            controlPanel.ShowAssignments += new EventHandler(ShowAssignmentsAssigments);
            mFolderID = inFolderID;
            mSurveyID = inSurveyID;
            mFlags = inFlags;
            mIInnerTabItemName = inIInnerTabItemName;
            controlPanel.ShowAssign = (0 != (mFlags & eFlags.ShowAssign));
        }
        

        void ShowAssignmentsAssigments(object sender, EventArgs e)
        {
            AssignSubjects frmSubjectAssignments = new AssignSubjects();

            bool ShowForm = true;
            // A folder ID of -1 falls through to the survey ID; with neither, no dialog is shown.
            if (mFolderID != -1)
            {
                frmSubjectAssignments.Init(GetAPI(), mFolderID);
            }
            else if (mSurveyID != Guid.Empty)
            {
                frmSubjectAssignments.Init(GetAPI(), mSurveyID);
            }
            else
            {
                ShowForm = false;
            }

            if (ShowForm)
            {
                // Shown modally over the form that contains this control.
                frmSubjectAssignments.ShowDialog(ParentForm);
            }
        }

        public void RelaodData(bool inFull)
        {
            controlPanel.ReloadData(inFull);
        }

        public event EventHandler Dirty_Changed;

        /// <summary>
        /// Always reports not dirty and ignores assignments; Dirty_Changed is not raised anywhere
        /// here.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public Control GetControl()
        {
            return this;
        }

        public void TabClosed()
        {
        }

        /// <summary>
        /// Always allows the tab to close.
        /// </summary>
        public bool TabClosing()
        {
            return true;
        }

        public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        /// <summary>
        /// Flags are tested in a fixed order (project, folder survey, folder, project survey) and
        /// the first set bit wins: IsFolderTab | IsFolderSurveyTab (6) yields
        /// FolderSurveyOperation. With none of these bits set, the returned TabData has no type
        /// assigned and no parameters.
        /// </summary>
        public TabManager.TabData GetTabData()
        {
            TabManager.TabData oRes = new TabManager.TabData();
            if (GenUtils.IsFlagSet((int)mFlags, (int)eFlags.IsProjectTab))
            {
                oRes.TabType = TabManager.eTabType.OperationNode;
                // mProject is assigned only by the project overload of MyInit.
                oRes.AddParam(TabManager.eTabParamNames.ProjectID, mProject.ID);
                oRes.AddParam(TabManager.eTabParamNames.ClientName, mIInnerTabItemName);
            }
            else if (GenUtils.IsFlagSet((int)mFlags, (int)eFlags.IsFolderSurveyTab))
            {
                oRes.TabType = TabManager.eTabType.FolderSurveyOperation;
                oRes.AddParam(TabManager.eTabParamNames.SurveyID, mSurveyID);
                oRes.AddParam(TabManager.eTabParamNames.SurveyName, mIInnerTabItemName);
            }
            else if (GenUtils.IsFlagSet((int)mFlags, (int)eFlags.IsFolderTab))
            {
                oRes.TabType = TabManager.eTabType.FolderOperation;
                oRes.AddParam(TabManager.eTabParamNames.FolderID, mFolderID);
                oRes.AddParam(TabManager.eTabParamNames.FolderName, mIInnerTabItemName);
            }
            else if (GenUtils.IsFlagSet((int)mFlags, (int)eFlags.IsProjectSurveyTab))
            {
                oRes.TabType = TabManager.eTabType.SurveyOperation;
                oRes.AddParam(TabManager.eTabParamNames.ProjectID, mProject.ID);
                oRes.AddParam(TabManager.eTabParamNames.SurveyID, mSurveyID);
                oRes.AddParam(TabManager.eTabParamNames.SurveyName, mIInnerTabItemName);
            }
            return oRes;
        }
        #endregion
    }
}

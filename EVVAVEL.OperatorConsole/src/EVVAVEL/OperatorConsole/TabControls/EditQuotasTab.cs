/*
 * Lets an operator pick one of a project's surveys and edit its quotas in an embedded quota
 * editor, with buttons to save, reload and open modal quota viewers. Init hands the survey IDs to
 * the selector and stores the project ID and name. Each survey change or refresh goes through
 * RefreshQuotas, which first offers to save unsaved edits and then reloads the editor. The
 * editor's dirty flag is mirrored into IsDirty so the hosting tab manager hears about it through
 * Dirty_Changed.
 */
using System;
using System.Windows.Forms;
using CommonControls;
using CommonControls.Quotas;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using static EVVAVEL.OperatorConsole.TabManager;
using static EVVAVEL.OperatorConsole.StaticUtils;
using SurveyToGo.SMC;

namespace EVVAVEL.OperatorConsole.TabControls
{
    public partial class EditQuotasTab : UserControl, IInnerTab
    {
        /// <summary>
        /// Project ID and name are read only by GetTabData.
        /// </summary>
        private Guid mProjectID;
        private string mProjectName;
        private bool mIsDirty;

        public EditQuotasTab()
        {
            InitializeComponent();
        }

        #region IInnerTab members
        public event EventHandler CloseTab;

        #endregion
        #region init members
        public void Init(Guid inProjectID, string inProjectName, Guid[] inSurveyIDs)
        {
            ucSelectSurvey.Init(inSurveyIDs);
            mProjectID = inProjectID;
            mProjectName = inProjectName;
        }
        /// <summary>
        /// With an empty ID the editor is initialised with a null survey. The surveyor-progress
        /// button changes only when a survey is found, so otherwise it keeps its previous state.
        /// </summary>
        private void InitQuotasControl(Guid inSurveyID, bool inAfterSurveyChanged)
        {
            ISurvey lurvey = inSurveyID != Guid.Empty ? STGAPI.GetSurveyByID(inSurveyID) : null;

            if (lurvey != null)
            {
                btnShowAnySurveyorQuota.Enabled = lurvey.GlobalQuotas;
            }

            if (inAfterSurveyChanged)
            {
                eSTGAccessType lSTGAccess = STGAPI.GetItemAccessForMeCached(inSurveyID);

                // The box is hidden before it is forced to checked, because
                // chkUseQAResp_CheckedChanged reloads only while the box is visible; this avoids a
                // second reload nested inside this one.
                chkUseQAResp.Visible = false;
                chkUseQAResp.Checked = true;
                // The box is shown only when the cached access for this survey includes the Admin
                // flag.
                chkUseQAResp.Visible = (lSTGAccess & eSTGAccessType.Admin) == 0 ? false : true;
            }

            ucQuotaControl.InitQuotaEditor(lurvey, chkUseQAResp.Checked);
        }


        #endregion

        #region Gui Events
        private void ucSelectSurvey_SelectedSurveyChanged(object sender, EventArgs e)
        {
            RefreshQuotas(true);
        }

        /// <summary>
        /// The save prompt must run before the editor is reloaded, or pending edits would never be
        /// offered for saving. Saving and editing are enabled only while a survey is selected.
        /// </summary>
        private void RefreshQuotas(bool inAfterSurveyChanged)
        {
            CheckIfQuotasAreDirty();

            InitQuotasControl(ucSelectSurvey.SelectedSurveyID, inAfterSurveyChanged);
            btnSaveChanges.Enabled = ucQuotaControl.Enabled = ucSelectSurvey.SelectedSurveyID != Guid.Empty;
        }

        /// <summary>
        /// Copies the editor's flag into IsDirty, which raises Dirty_Changed only when the value
        /// really changes.
        /// </summary>
        private void ucQuotaControl_DirtyChage(object sender, EventArgs e)
        {
            IsDirty = ucQuotaControl.IsDirty;
        }

        /// <summary>
        /// Only a Yes answer saves through UpdateBuckets; No, or a clean editor, leaves nothing
        /// saved.
        /// </summary>
        private void CheckIfQuotasAreDirty()
        {
            if (ucQuotaControl.IsDirty &&
                MessageBox.Show(ParentForm, "You have unsaved changes in the quota editor." +
                "\r\nDo you wish to save those changes?" +
                "\r\nPress Yes to save the changes, or No to continue without saving."
                , "Edit Quotas", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                ucQuotaControl.UpdateBuckets();
            }
        }

        /// <summary>
        /// A click with no pending edits does nothing.
        /// </summary>
        private void btnSaveChanges_Click(object sender, EventArgs e)
        {
            if (ucQuotaControl.IsDirty)
            {
                ucQuotaControl.UpdateBuckets();
            }
        }

        #endregion

        #region IInnerTab members

        public event EventHandler Dirty_Changed;

        /// <summary>
        /// Always returns true, so closing is never cancelled; the user can only choose whether to
        /// save first.
        /// </summary>
        public bool TabClosing()
        {
            CheckIfQuotasAreDirty();
            return true;
        }

        public void TabClosed()
        {
            //No special action needed
        }

        public bool IsDirty
        {
            get
            {
                return mIsDirty;
            }
            set
            {
                // The event fires only on a real change, so repeated sets of the same value stay
                // silent.
                if (mIsDirty != value)
                {
                    mIsDirty = value;

                    if (Dirty_Changed != null)
                    {
                        Dirty_Changed(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Control GetControl()
        {
            return this;
        }

        public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        /// <summary>
        /// Only the project ID and name are stored; the selected survey is not part of the saved
        /// tab data.
        /// </summary>
        public EVVAVEL.OperatorConsole.TabManager.TabData GetTabData()
        {
            EVVAVEL.OperatorConsole.TabManager.TabData lData = new EVVAVEL.OperatorConsole.TabManager.TabData();
            lData.TabType = eTabType.eEditQuotasTab;

            lData.AddParam(eTabParamNames.eProjectID, mProjectID);
            lData.AddParam(eTabParamNames.eProjectName, mProjectName);

            return lData;
        }


        #endregion

        /// <summary>
        /// Passing false keeps the QA checkbox's current state and visibility.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshQuotas(false);
        }

        /// <summary>
        /// Any failure while loading or showing the summary is swallowed, so the user sees nothing.
        /// </summary>
        private void btnShowGlobal_Click(object sender, EventArgs e)
        {
            if (ucSelectSurvey.SelectedSurveyID != Guid.Empty) // parameter is mandatory
            {
                try
                {
                    ISurvey lSurvey = STGAPI.GetSurveyByID(ucSelectSurvey.SelectedSurveyID);

                    SurveyToGo.SMC.QuotasViewer lQoutasViewer = new SurveyToGo.SMC.QuotasViewer();
                    lQoutasViewer.ShowGlobalQuotas(lSurvey);

                    lQoutasViewer.ShowDialog(ParentForm); //modal
                }
                catch
                {
                    //Do nothing, bad surveyID
                }
            }
        }

        private void chkUseQAResp_CheckedChanged(object sender, EventArgs e)
        {
            // While hidden, whether during a survey change or for a user without Admin access, no
            // reload happens, but the editor's QAResp flag is still updated.
            if (chkUseQAResp.Visible)
            {
                RefreshQuotas(false);
            }

            ucQuotaControl.QAResp = chkUseQAResp.Checked;
        }

        /// <summary>
        /// The progress viewer gets the same QA setting as the editor.
        /// </summary>
        private void btnShowAnySurveyorQuota_Click(object sender, EventArgs e)
        {
            if (ucSelectSurvey.SelectedSurveyID != Guid.Empty) // parameter is mandatory
            {
                try
                {
                    ISurvey lSurvey = STGAPI.GetSurveyByID(ucSelectSurvey.SelectedSurveyID);

                    AnySurveyorQuotasProgressViewer lAnySurveyorQuotasProgressViewer = new AnySurveyorQuotasProgressViewer();
                    lAnySurveyorQuotasProgressViewer.ShowQoutas(lSurvey, chkUseQAResp.Checked);

                    lAnySurveyorQuotasProgressViewer.ShowDialog(ParentForm); //modal
                }
                catch
                {
                    //Do nothing, bad surveyID
                }
            }
        }
    }
}

/*
 * Keeps a project's custom fields in an in-memory list: a list box shows their names, and a side
 * panel edits the selected field's name, short ID, group, rendering mode (free text, list, or
 * fixed list bound to a translation table) and color, code and big-text options. Init loads the
 * fields, the group names taken from them and the project's translation tables. After that, a user
 * selection change or Add validates the panel and copies it into the current field before moving
 * on. Fields that share a group are kept on one rendering mode: picking a group copies its mode
 * into the radio buttons, and choosing free text, list or a table writes that mode to every field
 * in the group. Code that sets controls clears mHandleEvents first, so the change handlers react
 * only to user input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    public partial class ManageCustomFields : UserControl
    {
        /// <summary>
        /// Message texts for the MessageBox prompts; kMSGBoxHeader is the caption of each of them.
        /// </summary>
        const string kFieldNameExist = "Custom field name already exist.";
        const string kMSGBoxHeader = "Custom Fields";
        const string kFieldNameEmpty = "Please enter the Field Name.";
        const string kShortIDEmpty = "Please enter the Short ID.";
        const string kTranTabEmpty = "Please select the translation table.";
        const string kUnknownException = "There was an unknown error while creating custom field.";
        private ALVATRAProvider mALVATRA = null;
        /// <summary>
        /// Set by every user edit and by Add, and cleared only by a successful
        /// SaveCurrCustomFieldProps; UnSaveChanges exposes it.
        /// </summary>
        private bool mFieldsAreDirty = false;
        /// <summary>
        /// True once an existing field is selected for editing, and false after Add. While it is
        /// true, the duplicate-name check does not count the edited field's own name.
        /// </summary>
        private bool mUpdating = false;
        /// <summary>
        /// Working list in display order. The list box shows the names in this same order, and
        /// lookups from a list item back to a field go by name, ignoring case.
        /// </summary>
        List<SOProjectCustomFields> mCustomFieldsArray=new List<SOProjectCustomFields>();
        private SOProject mProject = null;
        /// <summary>
        /// The field the panel is editing, or null when the panel is disabled;
        /// SaveCurrCustomFieldProps writes into it.
        /// </summary>
        private SOProjectCustomFields mCurrCustomField = null;
        /// <summary>
        /// When false, the list, radio, combo, check box and text handlers do nothing. Methods that
        /// set controls from code clear it and then restore it, so those changes do not mark fields
        /// dirty, push flags to a group or start a save-and-switch. Most restore it only if it was
        /// true, so a nested call keeps an outer suppression in place.
        /// </summary>
        private bool mHandleEvents = true;

        #region Constructors
        public ManageCustomFields()
        {
            InitializeComponent();
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Must run before the control is used: mProject and mALVATRA are needed by
        /// CreateNewCustomField and FillTranTabList. The given fields are appended to the list as
        /// the same objects, so panel edits change them directly.
        /// </summary>
        public void Init(ALVATRAProvider inALVATRA, SOProject inProject, SOProjectCustomFields[] inCustomFields)
        {
            this.mALVATRA = inALVATRA;
            mProject = inProject;
            if (inCustomFields != null && inCustomFields.Length > 0)
            {
                foreach (SOProjectCustomFields cf in inCustomFields)
                {
                    mCustomFieldsArray.Add(cf);
                }
            }


            RefreshList(false);
            // The group list is built from the fields' Group values, so it has to follow the loop
            // that adds them.
            FillGroupList();

            FillTranTabList();

        }
        #endregion
        #region Get/set properties
        public SOProjectCustomFields[] CustomFields
        {
            // Returns a new array of the working list, including a field added but not yet saved,
            // which still has its placeholder name.
            get { return mCustomFieldsArray.ToArray(); }
        }
        /// <summary>
        /// Returns true if there is un save changes.
        /// </summary>
        public bool UnSaveChanges
        {
            get { return mFieldsAreDirty; }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Returns the first field whose name matches ignoring case, or null if none does.
        /// </summary>
        private SOProjectCustomFields GetCustomField(string inCustomFieldName)
        {
            SOProjectCustomFields cf = null;
            foreach (SOProjectCustomFields cfe in mCustomFieldsArray)
            {
                if (string.Compare(inCustomFieldName, cfe.Name, true) == 0)
                {
                    cf = cfe;
                    break;
                }
            }

            return cf;
        }

        private Boolean CheckIfFieldExist(string inCustomFieldName)
        {
            Boolean lRet = false;
            foreach (SOProjectCustomFields cfe in mCustomFieldsArray)
            {
                if (string.Compare(inCustomFieldName, cfe.Name, true) == 0)
                {
                    lRet = true;
                    break;
                }
            }

            return lRet;
        }

        /// <summary>
        /// Matches by name, not by reference: any field with the same name, ignoring case, counts.
        /// </summary>
        private bool CheckIfFieldExist(SOProjectCustomFields inCustomField)
        {
            Boolean lRet = false;
            foreach (SOProjectCustomFields cfe in mCustomFieldsArray)
            {
                if (string.Compare(inCustomField.Name, cfe.Name, true) == 0)
                {
                    lRet = true;
                    break;
                }
            }

            return lRet;
        }

        /// <summary>
        /// Returns false only for a name that already exists (ignoring case). While editing an
        /// existing field, the field's own name is not counted.
        /// </summary>
        private bool CheckFieldName(string inFiledName, bool inShowMessageBox)
        {
            bool lRet = true;
            // Example: editing field "Size" and keeping the name, GetCustomField("size") returns
            // mCurrCustomField, so the name passes. After Add, mUpdating is false, so any match
            // fails, including the new field's own placeholder "NEW CUSTOM FIELD" if the user
            // keeps it.
            if (CheckIfFieldExist(inFiledName) && (!mUpdating || GetCustomField(inFiledName) != mCurrCustomField))
            {
                lRet = false;
                if (inShowMessageBox)
                {
                    MessageBox.Show(kFieldNameExist, kMSGBoxHeader);
                }
            }

            return lRet;
        }

        /// <summary>
        /// Appends at the end of the list; btnAddField_Click depends on this when it selects the
        /// last list item.
        /// </summary>
        private void CreateNewCustomField()
        {
            SOProjectCustomFields newCustomField = new SOProjectCustomFields();
            mCurrCustomField = newCustomField;
            newCustomField.ProjectID = mProject.ID;
            newCustomField.Name = "NEW CUSTOM FIELD";

            mCustomFieldsArray.Add(newCustomField);
        }

		/// <summary>
		/// Validates the panel and copies it into mCurrCustomField. Checks run in order (name
		/// given, name unique, short ID given, table chosen for a fixed list), and the first one
		/// that fails shows its message and stops the rest. If mCurrCustomField is null, the
		/// dereference below throws, the catch shows the generic message, and false is returned.
		/// </summary>
		public bool SaveCurrCustomFieldProps()
        {
            Boolean lRet = false;
            Boolean lCurrFieldHasName;
            try
            {
                lCurrFieldHasName = (mCurrCustomField.Name == null) ? false : mCurrCustomField.Name.Length > 0;


                String lNewCustomFieldName = txtFieldName.Text.Trim();
                String lShortID = txtShortID.Text.Trim();

                Boolean lRetVal = true;
                // Name and short ID are trimmed, so whitespace-only input counts as empty.
                if (!string.IsNullOrEmpty(lNewCustomFieldName))
                {    //fiel dname not empty
                    
                    lRetVal = CheckFieldName(lNewCustomFieldName, true);
                    if (lRetVal && string.IsNullOrEmpty(lShortID))
                    {
                        lRetVal = false;
                        MessageBox.Show(kShortIDEmpty, kMSGBoxHeader);
                    }
                    if (lRetVal && rbFromFixedList.Checked && ddlTranTabs.SelectedIndex==-1)
                    {
                        lRetVal = false;
                        MessageBox.Show(kTranTabEmpty, kMSGBoxHeader);
                    }
                    //field is ok
                    if (lRetVal)
                    {
                        mCurrCustomField.UseColor = chkUseColor.Checked;
                        mCurrCustomField.UseCode = chkUseCode.Checked;
                        mCurrCustomField.UseBigText = chkUseBigText.Checked;

                        mCurrCustomField.Name = lNewCustomFieldName;
                        mCurrCustomField.Bind = lShortID;
                        mCurrCustomField.Group = string.Empty;
                        // Index 0 is "<NONE>", which stores an empty group.
                        if (cmbGroup.SelectedIndex > 0)
                        {
                            mCurrCustomField.Group = cmbGroup.Text.Trim();
                        }
                        // Exactly one of the two flags can end up true; free text leaves both
                        // false. TranTabID is written only for a fixed list and otherwise keeps
                        // its earlier value.
                        mCurrCustomField.SelectFromList = rbFromList.Checked;
                        mCurrCustomField.SelectFromFixedList = false;
                        if (rbFromFixedList.Checked)
                        {
                            mCurrCustomField.SelectFromFixedList = true;
                            mCurrCustomField.TranTabID = ((LocalTranslationTable)ddlTranTabs.SelectedItem).ID;
                        }


                        mFieldsAreDirty = false;
                        lRet = true;
                    }
                }
                else
                {
                    MessageBox.Show(kFieldNameEmpty, kMSGBoxHeader);
                }


            }
            catch (Exception lE)
            {
                lE.ToString();
                MessageBox.Show(kUnknownException, kMSGBoxHeader);
            }



            return lRet;
        }

        /// <summary>
        /// Rebuilds the list box from the working list. With inKeepOldSelection, it reselects the
        /// previously selected item by text. Example: the user renames field A to "A2" and then
        /// clicks field C. The handler saves A, and the refresh shows "A2" while keeping C
        /// selected.
        /// </summary>
        private void RefreshList(Boolean inKeepOldSelection)
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;
            // Read before Clear, because clearing drops the selection.
            String lSelected = lstCustomFields.SelectedItem as string;
            lstCustomFields.Items.Clear();
            foreach (SOProjectCustomFields cfe in mCustomFieldsArray)
            {
                lstCustomFields.Items.Add(cfe.Name);
            }

            if (inKeepOldSelection && !string.IsNullOrEmpty(lSelected))
            {
                lstCustomFields.SelectedItem = lSelected;
            }

            if (lOldHandleEvents)
            {
                mHandleEvents = true;
            }

        }

        /// <summary>
        /// Resets the panel to blank, free-text defaults. FillGroupList rebuilds the groups from
        /// the fields, so a group added through the dialog but never saved on a field no longer
        /// appears.
        /// </summary>
        private void ClearUI()
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;
            txtFieldName.Text = string.Empty;
            chkUseColor.Checked = false;
            chkUseCode.Checked = false;
            chkUseBigText.Checked = false;
            txtShortID.Text = string.Empty;
            FillGroupList();
            rbFreeText.Checked = true;
            lstCustomFields.SelectedIndex = -1;
            cmbGroup.SelectedIndex = 0;
            ddlTranTabs.Enabled = false;

            if (lOldHandleEvents)
            {
                mHandleEvents = true;
            }
        }

        /// <summary>
        /// Copies a field into the panel with events suppressed, so loading it does not mark it
        /// dirty or rewrite its group's flags.
        /// </summary>
        private void BindCustomField(SOProjectCustomFields inCustomField)
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;

            txtFieldName.Text = inCustomField.Name;
            chkUseColor.Checked = inCustomField.UseColor;
            chkUseCode.Checked = inCustomField.UseCode;
            chkUseBigText.Checked = mCurrCustomField.UseBigText;
            txtShortID.Text = inCustomField.Bind;
            // FindStringExact is a case-insensitive whole-name match. It returns -1 when no entry
            // matches the group name, leaving the combo with no selection.
            cmbGroup.SelectedIndex = 0;
            if (!string.IsNullOrEmpty(inCustomField.Group))
            {
                cmbGroup.SelectedIndex = cmbGroup.FindStringExact(inCustomField.Group);
            }
            ddlTranTabs.Enabled = false;
            // Checking free text first clears the other two radios, so a field with neither flag
            // ends up on free text; the next two steps then select list or fixed list if the field
            // has that flag.
            rbFreeText.Checked = true;
            rbFromList.Checked = inCustomField.SelectFromList;
            if (inCustomField.SelectFromFixedList)
            {
                rbFromFixedList.Checked = true;
                SetTranTabByID(inCustomField.TranTabID);
                ddlTranTabs.Enabled = true;
            }

            if (lOldHandleEvents)
            {
                mHandleEvents = true;
            }

        }

        /// <summary>
        /// The name check guards the removal, and List.Remove then removes the given object itself.
        /// </summary>
        private void RemoveCustomField(SOProjectCustomFields inCustomField)
        {
            if (CheckIfFieldExist(inCustomField))
            {
                mCustomFieldsArray.Remove(inCustomField);
            }
        }

        /// <summary>
        /// Items end as "&lt;NONE&gt;" at 0, "&lt;ADD NEW&gt;" at 1, then the distinct groups in
        /// field order. Example: groups "A", "B", "A" and "" give "&lt;NONE&gt;", "&lt;ADD
        /// NEW&gt;", "A", "B". Contains compares strings exactly, so "A" and "a" would both be
        /// listed.
        /// </summary>
        private void FillGroupList()
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;
            cmbGroup.Items.Clear();
            foreach (SOProjectCustomFields cfe in mCustomFieldsArray)
            {
                if ((!string.IsNullOrEmpty(cfe.Group)) && (!cmbGroup.Items.Contains(cfe.Group)))
                {
                    cmbGroup.Items.Add(cfe.Group);
                }
            }

            // Inserting at 0 twice puts "<NONE>" before "<ADD NEW>"; handlers rely on indexes 0
            // and 1.
            cmbGroup.Items.Insert(0, "<ADD NEW>");
            cmbGroup.Items.Insert(0, "<NONE>");
            cmbGroup.SelectedIndex = 0;

            if (lOldHandleEvents)
            {
                mHandleEvents = true;
            }
        }

        /// <summary>
        /// Writes the radio mode to every field whose group equals the selected group text,
        /// ignoring case. Only the two mode flags are set; other fields' TranTabID values are left
        /// unchanged.
        /// </summary>
        private void UpdateRenderFlagForGroup()
        {
            if (cmbGroup.SelectedIndex > 0)
            {
                foreach (SOProjectCustomFields cfe in mCustomFieldsArray)
                {
                    if (string.Compare(cfe.Group, cmbGroup.Text, true) == 0)
                    {
                        cfe.SelectFromList = false;
                        cfe.SelectFromFixedList = false;
                        if (rbFromList.Checked)
                        {
                            cfe.SelectFromList = true;
                        }
                        else if (rbFromFixedList.Checked)
                        {
                            cfe.SelectFromFixedList = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the rendering mode of the first field in the selected group into the radios.
        /// Events are suppressed so these radio changes do not write back to the group. If no field
        /// has the group, the radios stay as they were.
        /// </summary>
        private void SetRenderFlagsForThisGroup()
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;
            if (cmbGroup.SelectedIndex > 0)
            {
                foreach (SOProjectCustomFields cfe in mCustomFieldsArray)
                {
                    if (string.Compare(cfe.Group, cmbGroup.Text, true) == 0)
                    {
                        rbFreeText.Checked = true;
                        if (cfe.SelectFromList)
                        {
                            rbFromList.Checked = true;
                            break;
                        }
                        else if (cfe.SelectFromFixedList)
                        {
                            rbFromFixedList.Checked = true;
                            SetTranTabByID(cfe.TranTabID);
                            ddlTranTabs.Enabled = true;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            if (lOldHandleEvents)
            {
                mHandleEvents = true;
            }
        }

        /// <summary>
        /// Selects the first table item with the given ID; the trailing "&lt;ADD NEW&gt;" string is
        /// skipped by the type test. If nothing matches, the selection is left as it is.
        /// </summary>
        private void SetTranTabByID(int inTranTabID)
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;
            LocalTranslationTable lTranTab = null;
            for (int i = 0; i < ddlTranTabs.Items.Count; i++)
            {
                if (ddlTranTabs.Items[i] is LocalTranslationTable)
                {
                    lTranTab = ddlTranTabs.Items[i] as LocalTranslationTable;
                    if (lTranTab.ID == inTranTabID)
                    {
                        ddlTranTabs.SelectedIndex = i;
                        break;
                    }
                }
            }


            if (lOldHandleEvents)
            {
                mHandleEvents = true;
            }

        }

        /// <summary>
        /// Reloads the tables for the project and always appends "&lt;ADD NEW&gt;" last, where
        /// ddlTranTabs_SelectedIndexChanged looks for it. The provider's error text is not used,
        /// and any exception ends the fill silently, keeping the items added so far.
        /// </summary>
        private void FillTranTabList()
        {
            String lErrorMessage = string.Empty; 
            TranslationTable[] lTranTabs = null;
            try
            {
                ddlTranTabs.Items.Clear();
                lTranTabs = mALVATRA.GetProjectTranslationTables(mProject.ID, out lErrorMessage);
                if (lTranTabs != null && lTranTabs.Length > 0)
                {
                    foreach (TranslationTable tt in lTranTabs)
                    {
                        this.ddlTranTabs.Items.Add(new LocalTranslationTable(tt));
                    }
                }

                ddlTranTabs.Items.Add("<ADD NEW>");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Index 2 is the first slot after "&lt;NONE&gt;" and "&lt;ADD NEW&gt;". Events are
        /// suppressed, so the new selection does not re-enter cmbGroup_SelectedIndexChanged. Cancel
        /// returns to "&lt;NONE&gt;". The name is not checked against existing groups.
        /// </summary>
        private void CreateNewGroup()
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;
            NewCustomFieldGroup lNewCustomFieldGroup = new NewCustomFieldGroup();
            if (lNewCustomFieldGroup.ShowDialog(this) == DialogResult.OK)
            {
                cmbGroup.Items.Insert(2, lNewCustomFieldGroup.GroupName);
                cmbGroup.SelectedIndex = 2;
            }
            else
            {
                cmbGroup.SelectedIndex = 0;
            }

            if (lOldHandleEvents)
            {
                mHandleEvents = true;
            }

        }

        /// <summary>
        /// The dialog is modal; the list is reloaded afterward so tables created there can be
        /// picked.
        /// </summary>
        private void CreateNewTranTab()
        {
            TranslationTables lTranTables = new TranslationTables(mALVATRA,mProject,true);
            lTranTables.ShowDialog(this);
            FillTranTabList();
        }

        /// <summary>
        /// Used after a failed save to point the list back at the field still being edited. Unlike
        /// the other helpers, it restores mHandleEvents to its exact previous value.
        /// </summary>
        private void RollBackListSelectedIndex()
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;
            if (mCurrCustomField != null)
            {
                lstCustomFields.SelectedItem = mCurrCustomField.Name;
            }



            mHandleEvents = lOldHandleEvents;
        }
        #endregion
        #region Private events

        private void btnAddField_Click(object sender, EventArgs e)
        {
            Boolean lOldHandleEvents = mHandleEvents;
            mHandleEvents = false;

            Boolean lRetCheck = true;
            // The current field is saved first; if validation fails, nothing changes and the user
            // stays on that field.
            if (mCurrCustomField != null)
            {
                lRetCheck = SaveCurrCustomFieldProps();
                
            }


            if (lRetCheck)
            {
                ClearUI();
                CreateNewCustomField();
                RefreshList(false);
                // The new field was appended last, so the last list item is the new field.
                this.lstCustomFields.SelectedIndex = this.lstCustomFields.Items.Count - 1;
                this.BindCustomField(mCurrCustomField);
                // Set after BindCustomField, since a successful save has just cleared the flag and
                // the new field is not yet valid.
                this.mFieldsAreDirty = true;
                this.pProperties.Enabled = true;
                mUpdating = false;
            }

            mHandleEvents = lOldHandleEvents;

        }

        private void btnRemoveField_Click(object sender, EventArgs e)
        {
            if (this.lstCustomFields.SelectedIndex != -1)
            {
                // Looks the field up by the item's text, so with two names differing only in case,
                // the first match is removed.
                SOProjectCustomFields lCF = GetCustomField(this.lstCustomFields.SelectedItem.ToString());
                if (lCF != null)
                {
                    RemoveCustomField(lCF);
                    RefreshList(false);
                    ClearUI();
                    this.pProperties.Enabled = false;
                    mCurrCustomField = null;
                }
            }
        }

        /// <summary>
        /// Runs only for user selection changes. Example: with field A open, clicking B saves A. If
        /// that works, B is loaded and mUpdating is set. If it fails, or nothing is selected, the
        /// selection goes back to A.
        /// </summary>
        private void lstCustomFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                Boolean lRetSave = true;
                if (mCurrCustomField != null)
                {
                    lRetSave = this.SaveCurrCustomFieldProps();
                    RefreshList(true);
                }

                if (lRetSave && this.lstCustomFields.SelectedIndex != -1)
                {

                    SOProjectCustomFields lCF = GetCustomField(this.lstCustomFields.SelectedItem.ToString());
                    if (lCF != null)
                    {
                        mCurrCustomField = lCF;
                        this.BindCustomField(mCurrCustomField);
                        mUpdating = true;
                        this.pProperties.Enabled = true;

                    }
                }
                else
                {
                    RollBackListSelectedIndex();
                }
            }
        }

        private void rbFromFixedList_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                // Fires on both check and uncheck, so the table combo is enabled only while a
                // fixed list is chosen. The group's flags are updated later, when a table is
                // picked.
                this.ddlTranTabs.Enabled = rbFromFixedList.Checked;
                mFieldsAreDirty = true;
            }

        }

        private void rbFreeText_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                // CheckedChanged also fires on the radio being unchecked; acting only on the
                // checked one writes the group's flags once.
                if (rbFreeText.Checked)
                {
                    UpdateRenderFlagForGroup();
                }
                mFieldsAreDirty = true;
            }

        }

        private void rbFromList_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                if (rbFromList.Checked)
                {
                    UpdateRenderFlagForGroup();

                }
                mFieldsAreDirty = true;
            }

        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                // Index 1 is "<ADD NEW>"; index 0, "<NONE>", falls to SetRenderFlagsForThisGroup,
                // which ignores it.
                if (cmbGroup.SelectedIndex == 1)
                {
                    CreateNewGroup();
                }
                else
                {
                    SetRenderFlagsForThisGroup();
                }
                mFieldsAreDirty = true;
            }

        }

        private void ddlTranTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                // The last item is always "<ADD NEW>", appended by FillTranTabList.
                if (ddlTranTabs.SelectedIndex == this.ddlTranTabs.Items.Count - 1)
                {
                    CreateNewTranTab();
                }
                else
                {
                    UpdateRenderFlagForGroup();
                }
                mFieldsAreDirty = true;
            }

        }

        private void chkUseColor_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mHandleEvents)
            {
                mFieldsAreDirty = true;
            }
        }

        private void txtShortID_TextChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                mFieldsAreDirty = true;
            }
        }

        private void txtFieldName_TextChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                mFieldsAreDirty = true;
            }
        }

        private void chkUseCode_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                mFieldsAreDirty = true;
            }
        }


        private void chkHideUI_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                mFieldsAreDirty = true;
            }
        }

        private void chkUseBigText_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleEvents)
            {
                mFieldsAreDirty = true;
            }
        }
        #endregion
    }
}

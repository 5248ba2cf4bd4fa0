/*
 * Handlers that keep the survey model and its engine in step with this properties control, and the
 * control in step with the engine. Edits to text boxes, lists, code editors and panel-size pickers
 * are written back through mSurveyEngine or Survey, except while mInUpdateMode is set. Engine
 * events such as load, save, rename, selection and results changes refresh the displayed info and
 * rebind the security tab. The security tab keeps its list view and check boxes in step with
 * mAccessRights groups, and mIgnoreCheckEvents stops the check boxes from writing back while they
 * are being filled. Most link clicks only forward an eSurveyPropsAction to DoAction.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.UserLogic.Creator;

using SurveyToGo.CodeEditing;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// Summary description for SurveyProperties.
	/// </summary>
	public partial class SurveyPropertiesControl : System.Windows.Forms.UserControl
	{
		#region EVENTS HANDLER
		/// <summary>
		/// Maps a text-property label to the survey field it edits. The first group of cases copies
		/// the value from mSurveyTextsObject into a Survey property ending in T and ignores
		/// inNewValue. The second group stores inNewValue under an eUIPartsSubType through
		/// SetSurveyUIText. A label that matches no case changes nothing, yet still reaches
		/// SetSurveyTextWasModify. The label strings must match the caller exactly, and some differ
		/// from the member they set.
		/// </summary>
		private void SurveyTextWasChanged(string inLabel, string inNewValue)
		{
			//if default language hasn't been created create it first
			if(!mDefaultLanguageCreated)
			{
				// The default language is created before the first text is stored, and the flag
				// keeps this to one call for as long as it stays true.
				mSurveyEngine.CreateDefaultLanguage();
				mDefaultLanguageCreated = true;
			}

			switch(inLabel)
			{
				case "QuestionCounterResetText":
					// The new value is read from mSurveyTextsObject rather than from inNewValue,
					// so that object must already hold the edited text when this handler runs.
					Survey.QuestionCounterResetTextT = mSurveyTextsObject.QuestionCounterResetText;
					break;

				case "QuestionNumericResetText":
					Survey.QuestionNumericResetTextT = mSurveyTextsObject.QuestionNumericResetText;
					break;

				case "QuestionStopperResetText":
					Survey.QuestionStopperResetTextT = mSurveyTextsObject.QuestionStopperResetText;
					break;

				case "QuestionFormSurveyCanceled":
					Survey.QuestionFormSurveyCanceledT = mSurveyTextsObject.QuestionFormSurveyCanceled;
					break;

				case "QuestionFormSurveyFiltered":
					Survey.QuestionFormSurveyFilteredT = mSurveyTextsObject.QuestionFormSurveyFiltered;
					break;
					
				case "QuestionFormCannotExit":
					// The label is spelled "Cannot" while the survey property is spelled "Canot";
					// both spellings must stay as they are.
					Survey.QuestionFormCanotExitT = mSurveyTextsObject.QuestionFormCannotExit;
					break;

				case "QuestionFormSureToCancelNoSave":
					Survey.QuestionFormSureToCancelNoSaveT = mSurveyTextsObject.QuestionFormSureToCancelNoSave;
					break;

				case "QuestionFormSureToCancel":
					Survey.QuestionFormSureToCancelT = mSurveyTextsObject.QuestionFormSureToCancel;
					break;

				case "QuestionFormSaved":
					Survey.QuestionFormSavedT = mSurveyTextsObject.QuestionFormSaved;
					break;

				case "PromptOnSubmitText":
					Survey.PromptOnSubmitTextT = mSurveyTextsObject.PromptOnSubmitText;
					break;

				case "PromptOnCancelText":
					Survey.PromptOnCancelTextT = mSurveyTextsObject.PromptOnCancelText;
					break;

				case "PromptOnFilterText":
					Survey.PromptOnFilterTextT = mSurveyTextsObject.PromptOnFilterText;
					break;

				case "QuestionFormAddChildSurvey":
					Survey.QuestionFormAddChildSurveyT = mSurveyTextsObject.QuestionFormAddChildSurvey;
					break;

				case "QuestionFormEditChildSurvey":
					Survey.QuestionFormEditChildSurveyT = mSurveyTextsObject.QuestionFormEditChildSurvey;
					break;

				case "QuestionFormDoFastSwitch":
					Survey.QuestionFormDoFastSwitchT = mSurveyTextsObject.QuestionFormDoFastSwitch;
					break;

				case "QuestionFormFastSwitchAddNew":
					Survey.QuestionFormFastSwitchAddNewT = mSurveyTextsObject.QuestionFormFastSwitchAddNew;
					break;

				
				// The main replace case: A case for every SurveyUIPart that could be modified via the properties panel
				case "QuestionsAddComment":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsAddComment, inNewValue);
					break;

				case "QuestionsAutoCompleteLong":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsAutoCompleteLong, inNewValue);
					break;

				case "QuestionsErrMsgSelectAnswer":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectAnswer, inNewValue);
					break;

				case "QuestionsErrMsgCountTopics":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgCountTopics, inNewValue);
					break;

				case "QuestionCounterResetCaption":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionCounterResetCaption, inNewValue);
					break;

				case "QuestionsErrMsgNotAnswered":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgNotAnswered, inNewValue);
					break;

				case "QuestionFreeTextClear":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFreeTextClear, inNewValue);
					break;

				case "QuestionFreeTextLettersLeft":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFreeTextLettersLeft, inNewValue);
					break;

				case "QuestionsErrMsgRateTopics":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgRateTopics, inNewValue);
					break;

				case "QuestionsErrMsgAnswerTopics":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgAnswerTopics, inNewValue);
					break;

				case "QuestionNumericResetCaption":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionNumericResetCaption, inNewValue);
					break;

				case "QuestionScaleCurrRate":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionScaleCurrRate, inNewValue);
					break;

				case "QuestionsErrMsgTimeTopics":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgTimeTopics, inNewValue);
					break;

				case "QuestionNumericStore":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionNumericStore, inNewValue);
					break;

				case "QuestionNumericSwitch":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionNumericSwitch, inNewValue);
					break;

				case "QuestionNumericResetButtonText":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionNumericResetButtonText, inNewValue);
					break;

				case "QuestionNumericClear":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionNumericClear, inNewValue);
					break;

				case "QuestionStopperStart":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionStopperStart, inNewValue);
					break;

				case "QuestionStopperStop":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionStopperStop, inNewValue);
					break;

				case "QuestionDateTimeNow":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionDateTimeNow, inNewValue);
					break;

				case "QuestionDateTimeToday":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionDateTimeToday, inNewValue);
					break;

				case "QuestionsErrMsgValueBetween":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgValueBetween, inNewValue);
					break;

				case "QuestionsErrMsgEndOfListNotTicked":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgEndOfListNotTicked, inNewValue);
					break;

                case "QuestionErrMissingAnswer":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionErrMissingAnswer, inNewValue);
					break;

                case "QuestionFormEndOfListText":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormEndOfListText, inNewValue);
					break;

				case "QuestionsErrMsgSelectBetween":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectBetween, inNewValue);
					break;

				case "QuestionFreeTextToLong":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFreeTextToLong, inNewValue);
					break;

				case "QuestionCounterResetButtonText":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionCounterResetButtonText, inNewValue);
					break;

				case "QuestionStopperLap":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionStopperLap, inNewValue);
					break;

				case "QuestionFormStop":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormStop, inNewValue);
					break;

				case "QuestionFormResetButton":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormResetButton, inNewValue);
					break;

				case "QuestionFormSave":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormSave, inNewValue);
					break;

				case "QuestionFormNote":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormNote, inNewValue);
					break;

				case "QuestionFormAttach":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormAttach, inNewValue);
					break;

				case "QuestionFormView":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormView, inNewValue);
					break;

				case "QuestionFormLanguages":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormLanguages, inNewValue);
					break;

				case "QuestionFormAction":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormAction, inNewValue);
					break;

				case "QuestionFormChildSurveys":
					// The plural label maps to the singular QuestionFormChildSurvey member.
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormChildSurvey, inNewValue);
					break;

				case "QuestionFormSaveForMe":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormSaveForMe, inNewValue);
					break;

				case "QuestionFormTools":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormTools, inNewValue);
					break;

				case "QuestionMultimediaSureClear":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionMultimediaSureClear, inNewValue);
					break;

				case "QuestionMultimediaClear":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionMultimediaClear, inNewValue);
					break;

				case "QuestionMultimediiaTakePic":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionMultimediiaTakePic, inNewValue);
					break;

				case "QuestionMultimediaNext":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionMultimediaNext, inNewValue);
					break;

				case "QuestionMultimediaPrev":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionMultimediaPrev, inNewValue);
					break;

				case "QuestionMultimediaRecSound":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionMultimediaRecSound, inNewValue);
					break;

				case "SureYouWantToClear":
					Survey.SetSurveyUIText(eUIPartsSubType.SureYouWantToClear, inNewValue);
					break;

				case "QuesNavSureGoToStart":
					Survey.SetSurveyUIText(eUIPartsSubType.QuesNavSureGoToStart, inNewValue);
					break;

				case "QuotaExceeded":
					// The unprefixed label maps to the EE-prefixed enum member.
					Survey.SetSurveyUIText(eUIPartsSubType.EEQuotaExceeded, inNewValue);
					break;

				case "QuestionFormSureToReset":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormSureToReset, inNewValue);
					break;

				case "QuestionsErrMsgOtherSpecEmpty":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgOtherSpecEmpty, inNewValue);
					break;

				case "QuestionsErrMsgBadDate":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgBadDate, inNewValue);
					break;

				case "QuestionsErrMsgBadTime":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgBadTime, inNewValue);
					break;

				case "QuestionsErrMsgSelectDate":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectDate, inNewValue);
					break;

				case "QuestionsErrMsgExclusive":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgExclusive, inNewValue);
					break;

				case "QuestionsErrMsgEnterNumber":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgEnterNumber, inNewValue);
					break;

				case "QuestionsErrMsgEnterInteger":
					Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgEnterInteger, inNewValue);
					break;

                case "QuestionsErrMsgSelectRate":
                    Survey.SetSurveyUIText(eUIPartsSubType.QuestionsErrMsgSelectRate, inNewValue);
                    break;

                case "QuestionFormNavButtonNextText":
                    Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormNavButtonNextText, inNewValue);
                    break;

                case "QuestionFormNavButtonSubmitText":
                    Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormNavButtonSubmitText, inNewValue);
                    break;

                case "QuestionFormNavButtonBackText":
                    Survey.SetSurveyUIText(eUIPartsSubType.QuestionFormNavButtonBackText, inNewValue);
                    break;
            }


			// This runs for every label, including one that matched no case.
			mSurveyEngine.SetSurveyTextWasModify();	//to infrom that some resources has been refreshed
		}

		/// <summary>
		/// Sends the creator name to the engine on each keystroke, unless the control is in update
		/// mode.
		/// </summary>
		private void textBoxCreator_TextChanged(object sender, System.EventArgs e)
		{
			if (!mInUpdateMode)
				mSurveyEngine.SetSurveyCreator(textBoxCreator.Text);
		}

		/// <summary>
		/// Without an engine, the security tab is taken out of the tab control when the control
		/// loads.
		/// </summary>
		private void SurveyProperties_Load(object sender, System.EventArgs e)
		{
			if (mSurveyEngine == null)
				tabControl1.TabPages.Remove(tabPageSecurity);
		}

		#region EMBEDED CODE
		/// <summary>
		/// The question argument is not used; stats and properties are recomputed for the whole
		/// survey.
		/// </summary>
		private void RefreshQuestions(Logic.Question inQuestion)
		{
			UpdateQuestionStats();
			UpdateProps(false);
		}

		/// <summary>
		/// Shows 0 results when the engine has no survey store; otherwise it shows the store's
		/// result count.
		/// </summary>
		private void mSurveyEngine_ResultsChanged(object sender, System.EventArgs e)
		{
			int results = 0;
			if (mSurveyEngine.SurveyStore != null)
				results = mSurveyEngine.SurveyStore.Result.Count;

			UpdateInfo(results);
		}
		
		/// <summary>
		/// Shows the subject count, which stays 0 without a store. The default-quotas button is
		/// enabled only when a store exists. The access rights are then bound to the loaded
		/// survey's ID before InitSecurityTab reloads them, so the groups shown belong to this
		/// survey.
		/// </summary>
		private void mSurveyEngine_SurveyLoaded(object sender, System.EventArgs e)
		{
			int subjects = 0;

			if (mSurveyEngine.SurveyStore != null)
			{
				subjects = mSurveyEngine.SurveyStore.SubjectsCount;

				btnEditDefaultQuotas.Enabled = true;
			}

			UpdateInfo(subjects);

			mAccessRights.SurveyID = mSurveyEngine.SurveyID;
			InitSecurityTab();
		}
		
		/// <summary>
		/// Takes the name straight from the survey's mName field.
		/// </summary>
		private void mSurveyEngine_SurveyRenamed(object sender, System.EventArgs e)
		{
			labelName.Text = Survey.mName;
		}
		
		/// <summary>
		/// The whole control is shown only while the survey itself, not one of its items, is the
		/// selected item.
		/// </summary>
		private void mSurveyEngine_SelectedItemChanged(object sender, System.EventArgs e)
		{
			Visible = mSurveyEngine.SelectedItemType == eSelectedItemType.Survey;
		}

		private void mSurveyEngine_SealedChanged(object sender, System.EventArgs e)
		{
			UpdateInfo();
		}

		/// <summary>
		/// After a save the access rights are rebound to the survey ID and reloaded. Unlike the
		/// load handler, this enables the quota button without checking for a store.
		/// </summary>
		private void mSurveyEngine_SurveySaved(object sender, System.EventArgs e)
		{
			UpdateInfo();

			mAccessRights.SurveyID = mSurveyEngine.SurveyID;
			InitSecurityTab();

			btnEditDefaultQuotas.Enabled = true;
		}

		/// <summary>
		/// Reloads the access rights, rebuilds the group list, and disables the rights box until a
		/// group is selected. Any exception is shown in a message box and swallowed, so the tab can
		/// be left showing whatever was loaded before the failure.
		/// </summary>
		public void InitSecurityTab()
		{
			try
			{
				mAccessRights.Init();

				RefreshGroupsList();

				groupBoxRights.Enabled = false;

			}
			catch(Exception exc)
			{
				MessageBox.Show(this,"Problems retrieving security info.\n"+exc.Message,"SurveyToGo");

			}
		}

		private void listViewGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateRights();
			UpdateButtons();
		}
		/// <summary>
		/// Sets each right's check box from all selected groups at once. Every control in
		/// groupBoxRights must be a CheckBox whose Tag parses as an int eAccessIndices value, or
		/// the cast or parse throws. For example, with groups A (has the right) and B (lacks it)
		/// selected, A checks the box and B sets noMatch, so the box ends Indeterminate. If neither
		/// group has the right, it stays Unchecked; if both do, it is Checked. With nothing
		/// selected, every box is Unchecked.
		/// </summary>
		protected void UpdateRights()
		{
			groupBoxRights.Enabled = listViewGroups.SelectedItems.Count > 0;

			// Setting CheckState below raises CheckedChanged, so checkRights_CheckedChanged is
			// told to ignore it rather than write these values back into the groups.
			mIgnoreCheckEvents = true;
	
			bool	noMatch = false;
			
				foreach(Control ctrl in groupBoxRights.Controls)
				{
					CheckBox	checkBox = (CheckBox)ctrl;

					checkBox.CheckState = CheckState.Unchecked;
					// noMatch is reset for each check box, so one right's mismatch does not spill
					// into the next.
					noMatch = false;
					
					foreach(GroupItem groupItem in listViewGroups.SelectedItems)
					{
						eAccessIndices	rightsGroup = (eAccessIndices)int.Parse(checkBox.Tag.ToString());

						if(groupItem.Group.HasRight(rightsGroup))
						{
							checkBox.CheckState = CheckState.Checked;
						}
						else
							noMatch = true;
					}

					// Only a box that at least one group checked can become Indeterminate; a box
					// no group checked stays Unchecked.
					if(noMatch && 
						checkBox.CheckState == CheckState.Checked)
					{
						//this item is not checked but at least one other is
						checkBox.CheckState = CheckState.Indeterminate;
					}
				}
			mIgnoreCheckEvents = false;
		}

		/// <summary>
		/// Writes the clicked box's state into AccessTypes at the index held in its Tag, for every
		/// selected group. CheckBox.Checked is true for both Checked and Indeterminate, so an
		/// Indeterminate box grants the right to all of them.
		/// </summary>
		private void checkRights_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!mIgnoreCheckEvents)
			{
				GroupItem			selectedGroup = (GroupItem)listViewGroups.SelectedItems[0];
				CheckBox			checkBox = (CheckBox)sender;
				int					group = int.Parse(checkBox.Tag.ToString());
				

				foreach(GroupItem groupItem in listViewGroups.SelectedItems)
				{
					groupItem.Group.AccessTypes[group] = checkBox.Checked;
				}

				UpdateButtons();
			}

		}

		/// <summary>
		/// Update and Revert are enabled when any group in mAccessRights reports a change; Remove
		/// is enabled only when something is selected.
		/// </summary>
		protected void UpdateButtons()
		{
			bool	hasChanged = false;
			foreach(AccessGroup aGroup in mAccessRights.Groups)
			{
				if(aGroup.HasChanged())
					hasChanged = true;
			}


			buttonRemove.Enabled = listViewGroups.SelectedItems.Count > 0;
			buttonUpdate.Enabled = hasChanged;
			buttonRevert.Enabled = hasChanged;
		}

		/// <summary>
		/// Removal takes two passes. Taking items out of the list view while looping over its
		/// SelectedItems would change the collection during the loop, so the items are gathered
		/// first and removed afterwards.
		/// </summary>
		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			ArrayList	itemsRemoved = new ArrayList(listViewGroups.SelectedItems.Count);

			foreach(GroupItem item in listViewGroups.SelectedItems)
			{
				item.Group.Remove();
				itemsRemoved.Add(item);
			}

			foreach(GroupItem item in itemsRemoved)
			{
				listViewGroups.Items.Remove(item);
			}

			UpdateButtons();	
		}

		/// <summary>
		/// Reloading through InitSecurityTab throws away uncommitted group edits. InitSecurityTab
		/// catches its own errors, so the cursor is always set back.
		/// </summary>
		private void buttonRevert_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			InitSecurityTab();	// This resets the lists etc
			Cursor.Current = Cursors.Default;
		}

		private void buttonUpdate_Click(object sender, System.EventArgs e)
		{
			CommitChanges();
		}
		/// <summary>
		/// The error text is collected first and shown only after the cursor is restored, so the
		/// wait cursor is not left on while the message box is open. On failure UpdateButtons is
		/// skipped, so Update and Revert stay enabled and the user can retry.
		/// </summary>
		public void CommitChanges()
		{
			Cursor.Current = Cursors.WaitCursor;

			string errStr = string.Empty;

			try
			{
				mAccessRights.CommitChanges();
				UpdateButtons();	// Refresh the buttons as they have changed state (enabled -> disabled)
			}
			catch(Exception exc)
			{
				errStr = "Error updating security properties!\n\n"+exc.Message;
			}

			Cursor.Current = Cursors.Default;

			if(errStr != string.Empty)
			{
				MessageBox.Show(this, errStr,"SurveyToGo",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Check if the survey has been saved, since you need the ID
			if(Survey.ID == Guid.Empty)
			{
				MessageBox.Show(this,"You must save the survey first before editing this list","SurveyToGo");
				return;
			}

			// The dialog works on the same mAccessRights instance, and the list is rebuilt only
			// when the dialog returns OK.
			AddGroupsDlg	addDlg = new AddGroupsDlg(mAccessRights);

			if(addDlg.ShowDialog(this) == DialogResult.OK)
			{
				// Refresh the list
				RefreshGroupsList();

			}
		}
		/// <summary>
		/// ListView.Clear removes columns as well as items before the list is refilled with one
		/// GroupItem per access group. The buttons are then refreshed against the new list.
		/// </summary>
		protected void RefreshGroupsList()
		{
			listViewGroups.Clear();
			foreach(AccessGroup group in mAccessRights.Groups)
			{
				GroupItem	item = new GroupItem(group);

				listViewGroups.Items.Add(item);
			}

			UpdateButtons();
		}
		#endregion

		#endregion

		/// <summary>
		/// Replaces the engine's whole constant set with the list view's current contents, unless
		/// the control is in update mode.
		/// </summary>
		private void constListView1_ContentsChanged(object sender, System.EventArgs e)
		{
			if(!mInUpdateMode)
				mSurveyEngine.SurveyConstants = constListView1.GetConsts();
		}
		
		/// <summary>
		/// Builds one message per error source. The Consts case shows a fixed naming-rules text and
		/// ignores inErrors. Every other case joins the errors with CRLF after a prefix; for
		/// example, Buckets with errors {"a","b"} gives "Bucket Errors: a\r\nb". Any source not
		/// listed falls to the "General Rules Error" text.
		/// </summary>
		private void mSurveyEngine_InvalidSurvey(SurveyToGo.SurveyModel.eSurveyErrorSource inErrorSource, string[] inErrors)
		{
			string message = string.Empty;
			switch(inErrorSource)
			{
				case SurveyModel.eSurveyErrorSource.Consts:
					message = "Illegal survey constant(s)!\n\nConstant names may only contains numbers and letters and underscores (\"_\").\nNo spaces allowed and names may not start with a number.";
					break;

				case SurveyModel.eSurveyErrorSource.Buckets:
					message = string.Format("Bucket Errors: {0}",string.Join("\r\n",inErrors));
					break;

				case SurveyModel.eSurveyErrorSource.SurveyInit:
					message = string.Format("SurveyInit Errors: {0}",string.Join("\r\n",inErrors));
					break;

				case SurveyModel.eSurveyErrorSource.ListSource:
					message = string.Format("List Source Errors: {0}",string.Join("\r\n",inErrors));
					break;

				case SurveyModel.eSurveyErrorSource.SurveyBlock:
					message = string.Format("Survey Block Errors: {0}",string.Join("\r\n",inErrors));
					break;
                case SurveyModel.eSurveyErrorSource.CustomAction:
					message = string.Format("Custom Action Errors: {0}",string.Join("\r\n",inErrors));
					break;
				default:
					message = string.Format("General Rules Error: {0}",string.Join("\r\n",inErrors));
					break;
			}

			MessageBox.Show(this,message,"SurveyToGo");
		}

		#region chapters

		/// <summary>
		/// Opens the new-chapter dialog modally, with no owner window, and ignores its result.
		/// </summary>
		private void buttonAddChapter_Click(object sender, System.EventArgs e)
		{
			NewChapterDlg chapDlg = new NewChapterDlg(mSurveyEngine);

			chapDlg.ShowDialog();
		}
		#endregion
		

		#region UDF / SCRIPTS

		/// <summary>
		/// Forwards the click to DoAction as EditUDFs.
		/// </summary>
		private void linkUDFs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditUDFs);
		}

		/// <summary>
		/// Replaces the engine's bucket data with the list's current buckets, unless the control is
		/// in update mode.
		/// </summary>
		private void bucketListView1_ContentsChanged(object sender, System.EventArgs e)
		{
			if(!mInUpdateMode)
				mSurveyEngine.SetBucketData(bucketListView1.GetBuckets());
		}

		/// <summary>
		/// Sends the editor's full code text as the survey init code on each change, unless the
		/// control is in update mode.
		/// </summary>
		private void cdeInitCode_TextChanged(object sender, System.EventArgs e)
		{
			if(!mInUpdateMode)
				mSurveyEngine.SurveyInitCode = cdeInitCode.Code;
		}

		/// <summary>
		/// Reloads the constants, buckets and init-code editors from the engine; nothing happens
		/// when there is no engine.
		/// </summary>
		private void mSurveyEngine_UserLogicChanged(object sender, System.EventArgs e)
		{
			if(mSurveyEngine != null)
			{
				constListView1.SetConsts(mSurveyEngine.SurveyConstants);
				bucketListView1.SetBuckets(mSurveyEngine.GetBucketData());
				cdeInitCode.Code		= mSurveyEngine.SurveyInitCode;
			}
		}

		/// <summary>
		/// The up-down Value is a decimal, and the cast to int drops any fraction.
		/// </summary>
		private void upDownMaxQuesInPage_TextChanged(object sender, System.EventArgs e)
		{
			if( !mInUpdateMode )
				mSurveyEngine.SetNumQuesInPage( (int)upDownMaxQuesInPage.Value );
		}

		#endregion

		/// <summary>
		/// The code editor asks for validation here, and the errors come from
		/// UserLogic.CheckSurveyInit on the code it passes in.
		/// </summary>
		private void cdeInitCode_CheckCode( object inSender, CodeEditor.CheckScriptEventArgs args )
		{
			args.OutErrors = mSurveyEngine.UserLogic.CheckSurveyInit(args.Code);
		}

		/// <summary>
		/// Sends the client data text to the engine, unless the control is in update mode.
		/// </summary>
		private void txtClientData_TextChanged(object sender, System.EventArgs e)
		{
			if(!mInUpdateMode)
				mSurveyEngine.SetClientData(txtClientData.Text);
		}

		private void lnkAttach_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditAttachments);
		}

		private void lnkQuestionUDFEdit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditQuestionUDF);
		}

		/// <summary>
		/// Asks twice: the first answer cancels or goes on, and the second decides whether question
		/// indices are added. ';' and ':' are passed as the separator characters.
		/// </summary>
		private void lnkSetVarsToText_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(MessageBox.Show("Are you sure?","SurveyToGo",MessageBoxButtons.YesNo)== DialogResult.Yes)
			{
				bool addIdx = MessageBox.Show("Add Question indices?","SurveyToGo",MessageBoxButtons.YesNo)== DialogResult.Yes;
				mSurveyEngine.SetQuestionVarsToText(new char[]{';',':'},false,addIdx);
			}
		}

		/// <summary>
		/// The change type is chosen through ShortIDChangeType with the parent form. Any choice
		/// other than Variables or Texts leaves the short IDs as they are.
		/// </summary>
		private void lnkSetShortIDs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShortIDChangeType.eChangeType cType = ShortIDChangeType.GetChangeType(this.ParentForm);
			if( cType == ShortIDChangeType.eChangeType.Variables )
				mSurveyEngine.SetQuestionShortIDToVariableNames(new char[]{';',':'});
			else if( cType == ShortIDChangeType.eChangeType.Texts )
				mSurveyEngine.SetQuestionShortIDToText(new char[]{';',':'});
		}

		/// <summary>
		/// Resets every question variable, but only after the user answers Yes.
		/// </summary>
		private void lnkResetVars_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(MessageBox.Show("Are you sure?","SurveyToGo",MessageBoxButtons.YesNo)== DialogResult.Yes)
				mSurveyEngine.ResetAllQuestionVariables();		
		}

		/// <summary>
		/// Resets every question short ID, but only after the user answers Yes.
		/// </summary>
		private void lnkResetShortIDs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(MessageBox.Show("Are you sure?","SurveyToGo",MessageBoxButtons.YesNo)== DialogResult.Yes)
				mSurveyEngine.ResetAllQuestionShortIDs();		
		}

		private void btnEditDefaultQuotas_Click(object sender, System.EventArgs e)
		{
			DoAction(eSurveyPropsAction.EditDefaultQuota);
		}

		private void lnkVars_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditQuestionVars);
		}

		private void lnkEditScores_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditScores);
		}

		/// <summary>
		/// The edited list sources replace the engine's data only when the editor returns true;
		/// otherwise data is ignored.
		/// </summary>
		private void lnkListSource_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ListSourceData[] data;

			if(UserLogic.Creator.UI.ListSourceEditor.EditListSources(null,mSurveyEngine.UserLogic, mSurveyEngine.ListSourceData, out data))
				mSurveyEngine.ListSourceData = data;
		}

		private void lnkEditChildSurveys_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditChildSurveys);
		}

		private void lnkEditScales_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditSurveyScales);
		}

		private void lnkCustomAction_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			CustomActionData[] data;

			// The edited custom actions are stored only when the editor returns true.
			if(UserLogic.Creator.UI.CustomActionsEditor.EditCustomActions(null,mSurveyEngine.UserLogic, mSurveyEngine.CustomActionData, out data))
				mSurveyEngine.CustomActionData = data;
		}

		/// <summary>
		/// Calls the engine straight away, with no confirmation.
		/// </summary>
		private void lnkRegenRepIdx_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			mSurveyEngine.RegenerateReportIdx();
		}

		private void lnkEditSubjectStores_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditSubjectStores);
		}

		private void lnkAdvancedRules_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditAdvancedRules);		
		}

		private void lnkEditReportGroups_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditReportGroups);	
		}

		private void lnkSurveyLogos_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditSuveyLogos);		
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditSurveyQAScore);		
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DoAction(eSurveyPropsAction.EditGeneralJump);		
		}

        /// <summary>
        /// The height mode is stored first, because the custom-height flag read next follows from
        /// it. The numeric box is enabled only for a custom height, and the engine is then told the
        /// survey changed.
        /// </summary>
        private void cmbQPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                Survey.INTERNALDefaultQuestionPanelHeightMode = GetSelectedQuestionPanelSize();
                numQPanel.Enabled = this.Survey.INTERNALDefaultUseCustomQPanelHeight;

                mSurveyEngine.DoSurveyChanged();
            }
        }

        /// <summary>
        /// Same order as the question panel: the mode is stored, the custom flag then enables or
        /// disables numAPanel, and a survey change is signalled.
        /// </summary>
        private void cmbAPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                Survey.INTERNALDefaultAnswerPanelHeightMode = GetSelectedAnswerPanelSize();
                numAPanel.Enabled = this.Survey.INTERNALDefaultUseCustomAPanelHeight;

                mSurveyEngine.DoSurveyChanged();
            }
        }

        /// <summary>
        /// The typed height is stored only in custom-height mode, but a survey change is signalled
        /// either way.
        /// </summary>
        private void numQPanel_TextChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                if (this.Survey.INTERNALDefaultUseCustomQPanelHeight)
                    Survey.DefTextPanelHeight = (int)numQPanel.Value;

                mSurveyEngine.DoSurveyChanged();
            }
        }

        /// <summary>
        /// The answer-panel height is stored only in custom-height mode, but a survey change is
        /// signalled either way.
        /// </summary>
        private void numAPanel_TextChanged(object sender, EventArgs e)
        {
            if (!mInUpdateMode)
            {
                if (this.Survey.INTERNALDefaultUseCustomAPanelHeight)
                    Survey.DefAnswerPanelHeight = (int)numAPanel.Value;

                mSurveyEngine.DoSurveyChanged();
            }
        }
	}

}

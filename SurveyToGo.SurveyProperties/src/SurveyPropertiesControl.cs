/*
 * Fills a survey-properties panel from the current Survey and sends the user's edits back through
 * mSurveyEngine. UpdateInfo raises mInUpdateMode, copies the header fields, then runs
 * UpdateQuestionStats and UpdateProps to fill the question counts, description, quota boxes, page
 * limits, checked property list and texts grid. The change handlers return early while
 * mInUpdateMode is set, so filling the controls does not echo values back to the engine. Each
 * checked-list item carries its eCheckedProperties value, which ItemCheck maps to one engine
 * setter. When the engine reports a language change, the texts and buckets are reloaded and the
 * list edit buttons are shown only in the default language.
 */
using System;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Creator.UI;

namespace SurveyToGo.SurveyProperties
{
	public partial class SurveyPropertiesControl : System.Windows.Forms.UserControl
	{
		#region General
		public void UpdateInfo(int inTotalSubjects)
		{
			UpdateInfo();
			// TotalSubjects is assigned after the full refresh has finished, so it happens outside
			// update mode.
			TotalSubjects = inTotalSubjects;
		}
		public void UpdateInfo()
		{
			// Held true while controls are filled, so textBoxDescription_TextChanged and
			// lstSurveyProps_ItemCheck return without calling the engine. It is cleared again even
			// when Survey is null and nothing was filled.
			mInUpdateMode = true;
			if (Survey != null)
			{
				// A version of -1 marks an unsaved survey and shows "New"; for example, version 3
				// shows "3".
				txtVersion.Text = Survey.Version == -1 ? "New" : Survey.Version.ToString();
				textBoxCreator.Text = Survey.mCreatorName;
				labelName.Text = Survey.mName;
				radioDeployed.Checked = Survey.Deployed;
				radioEditable.Checked = !Survey.Deployed;
				labelTimeCreated.Text = Survey.TimeCreated.ToShortDateString();
				labelTimeModified.Text = Survey.TimeModified.ToShortDateString();
				// A sealed date only means something once the survey is deployed; an editable
				// survey shows "-".
				labelTimeSealed.Text = Survey.Deployed ? Survey.TimeSealed.ToShortDateString() : "-";
				labelSTGVersion.Text = Survey.STGVersion;
				// Guid.Empty marks a survey with no assigned ID yet, shown as "New".
				txtSurveyID.Text = Survey.ID == Guid.Empty ? "New" : Survey.ID.ToString();

				UpdateQuestionStats();
				// Passing true also reloads the constants, buckets and init code from the engine.
				UpdateProps(true);
			}
			mInUpdateMode = false;
		}
		protected void UpdateQuestionStats()
		{
			int yesnocnt = 0;
			int americancnt = 0;
			int numericcnt = 0;
			int freetextcnt = 0;
			int multiselectcnt = 0;
			int lompcnt = 0;
			int scalecnt = 0;
			int matrixcnt = 0;
			int noquestioncnt = 0;
			int multitopicscnt = 0;
			int dateandtimecnt = 0;
			int countercnt = 0;
			int stoppercnt = 0;
			int expression = 0;
			int multimediaCnt = 0;
			int multiNumericCnt = 0;
			int multiTextCnt = 0;
			
			// The total counts every question, excluded ones too, while the per-type counts below
			// skip excluded questions. With four yes/no questions, one of them excluded, the total
			// reads 4 and labelYesNo reads 3.
			labelQuestion.Text = Survey.Questions.Count.ToString();

			foreach (Question qu in Survey.Questions)
			{
				if (qu.mExcluded)
					continue;
				// Question types without a case here add to no per-type label, though they are
				// still in the total above.
				switch (qu.QuestionType)
				{
					case eQuestionType.eqtYesNo:
						yesnocnt++;
						break;
					case eQuestionType.eqtAmerican:
						americancnt++;
						break;
					case eQuestionType.eqtNumeric:
						numericcnt++; 
						break;
					case eQuestionType.eqtFreeText:
						freetextcnt++; 
						break;
					case eQuestionType.eqtMultiSelect:
						multiselectcnt++; 
						break;
					case eQuestionType.eqtRating:
						lompcnt++; 
						break;
					case eQuestionType.eqtScale:
						scalecnt++; 
						break;
					case eQuestionType.eqtMatrix:
						matrixcnt++; 
						break;
					case eQuestionType.eqtNoQuestion:
						noquestioncnt++; 
						break;
					case eQuestionType.eqtMultiTopics:
						multitopicscnt++; 
						break;
					case eQuestionType.eqtDateTime:
						dateandtimecnt++; 
						break;
					case eQuestionType.eqtCounters:
						countercnt++; 
						break;
					case eQuestionType.eqtStopper:
						stoppercnt++; 
						break;
					case eQuestionType.eqtExpression:
						expression++; 
						break;
					case eQuestionType.eqtMultimedia:
						multimediaCnt++;
						break;
					case eQuestionType.eqtMultiText:
						multiTextCnt++;
						break;
					case eQuestionType.eqtMultiNumeric:
						multiNumericCnt++;
						break;
				}
			}
			// A count of zero is shown as "-" rather than "0", and the same holds for every label
			// below.
			labelYesNo.Text = yesnocnt > 0 ? yesnocnt.ToString() : "-";
			labelAmerican.Text = americancnt > 0 ? americancnt.ToString() : "-";
			labelNumeric.Text = numericcnt > 0 ? numericcnt.ToString() : "-";
			labelFreeText.Text = freetextcnt > 0 ? freetextcnt.ToString() : "-";
			labelMultiSelect.Text = multiselectcnt > 0 ? multiselectcnt.ToString() : "-";
			labelRating.Text = lompcnt > 0 ? lompcnt.ToString() : "-";
			labelScale.Text = scalecnt > 0 ? scalecnt.ToString() : "-";
			labelMatrix.Text = matrixcnt > 0 ? matrixcnt.ToString() : "-";
			labelNoQuestion.Text = noquestioncnt > 0 ? noquestioncnt.ToString() : "-";
			labelMultiTopics.Text = multitopicscnt > 0 ? multitopicscnt.ToString() : "-";
			labelDateTime.Text = dateandtimecnt > 0 ? dateandtimecnt.ToString() : "-";
			labelCounters.Text = countercnt > 0 ? countercnt.ToString() : "-";
			labelStopper.Text = stoppercnt > 0 ? stoppercnt.ToString() : "-";
			labelExpression.Text = expression > 0 ? expression.ToString() : "-";
			lblMultiText.Text = multiTextCnt > 0 ? multiTextCnt.ToString() : "-";
			lblMultiNumeric.Text = multiNumericCnt > 0 ? multiNumericCnt.ToString() : "-";
			lblMultimedia.Text = multimediaCnt > 0 ? multimediaCnt.ToString() : "-";
		}
		protected void UpdateProps(bool inUserLogicToo)
		{
			// The stored placeholder text is swapped for the kStrNoDescription display string.
			// When called from UpdateInfo, update mode keeps this assignment from being written
			// back as a new description.
			if (Survey.mDescription == "[no description]")
			{
				textBoxDescription.Text = kStrNoDescription;
			}
			else
			{
				textBoxDescription.Text = Survey.mDescription;
			}

			txtClientData.Text = Survey.ClientData;
			clientPlatform1.ClientTypes = Survey.ClientTypes;

			// Both flags stay true only while the two quota checkboxes are assigned, so code that
			// reads them can tell these assignments apart from user clicks.
			mGeneralIgnoreCheck = mIgnoreCheck = true;
			chkUseLiveQuotas.Checked = Survey.LiveQuotas;
			chkUseGlobal.Checked = Survey.GlobalQuotas;
			// Default quotas can be edited only when global quotas are in use.
			btnEditDefaultQuotas.Enabled = chkUseGlobal.Checked;
			mGeneralIgnoreCheck = mIgnoreCheck = false;

			// Maximum is set before Value because NumericUpDown throws ArgumentOutOfRangeException
			// for a value outside its range. With 10 questions the maximum is 11; with no
			// questions it is still 1.
			nudPDA.Maximum = nudPC.Maximum = upDownMaxQuesInPage.Maximum = Math.Max(1, Survey.Questions.Count + 1);
			// Stored values are clamped into 1..Maximum. A stored -1 shows as 1, and a stored 50
			// with 10 questions shows as 11.
			nudPDA.Value = Math.Min(nudPDA.Maximum, Math.Max(1, Survey.NumOfQuestionsPDA));
			nudPC.Value = Math.Min(nudPC.Maximum, Math.Max(1, Survey.NumOfQuestionsPC));
			upDownMaxQuesInPage.Value = Math.Min(upDownMaxQuesInPage.Maximum, Math.Max(1, Survey.NumOfQuestionsInPage));

			// -1 means no per-device question limit: the checkbox is unchecked and the up-down is
			// disabled, though it still shows the clamped value.
			nudPC.Enabled = chkPC.Checked = (Survey.NumOfQuestionsPC != -1);
			nudPDA.Enabled = chkPDA.Checked = (Survey.NumOfQuestionsPDA != -1);
			SetQPanelSize(Survey.INTERNALDefaultQuestionPanelHeightMode);
			SetAPanelSize(Survey.INTERNALDefaultAnswerPanelHeightMode);
			FillCheckedListBox();
			SetSurveyTexts();

			// Engine data is loaded only when an engine is attached and the caller asked for it.
			if (mSurveyEngine != null)
			{
				if (inUserLogicToo)
				{
					constListView1.SetConsts(mSurveyEngine.SurveyConstants);
					bucketListView1.SetBuckets(mSurveyEngine.GetBucketData());
					cdeInitCode.Code = mSurveyEngine.SurveyInitCode;
				}

			}

			chkUseHtmlEditor.Checked = Survey.ShowHTMLEditor;
		}

		private void textBoxDescription_TextChanged(object sender, EventArgs e)
		{
			if (mInUpdateMode) return;
			// Outside update mode, every edit sends the whole description text to the engine.
			mSurveyEngine.SetSurveyDesc(textBoxDescription.Text);
		}
		#endregion

		#region Checked ListBox
		private void constListView1_DataChanged(object sender, EventArgs e)
		{
			if (mInUpdateMode)
				return;
		}

		private void FillCheckedListBox()
		{
			// The list is cleared first so a repeated refresh does not add duplicate items. Check
			// states come straight from the survey flags.
			lstSurveyProps.Items.Clear();
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties.AcceptMultimedia), Survey.AcceptMultimedia);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. ResultAttachmentStartAsDoNotReport), Survey.ResultAttachmentStartAsDoNotReport);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. Donotautogeneratereportindex), Survey.NoAutomaticReportIndexGen);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. ShowTopPanel), Survey.ShowHeaderPanel);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. ChapterLocator), Survey.ShowChapterLocation);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. RuninLoop), Survey.RunInLoop);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. Review), Survey.Review);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DescriptioninTitle), Survey.UseDescriptionInTitle);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. InvisibleinList), Survey.NotVisibleInList);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. AddShortcut), Survey.AddShortcut);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. ShowNumbers), Survey.ShowQuestionIndices);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. ShortIDasIndex), Survey.UseShortIDAsIdx);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. ShowSerialIndicator), Survey.ShowSerialIndicator);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. PrompOnSubmit), Survey.PromptOnSubmit);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. PromptOnCancel), Survey.PromptOnCancel);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. PromptOnFilter), Survey.PromptOnFilter);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DoNotPromptAnyMsgOnCancel), Survey.DoNotPromptAnyMsgOnCancel);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DoNotPromptAnyMsgOnFilter), Survey.DoNotPromptAnyMsgOnFilter);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. Donotallowtomodify), Survey.DontAllowEdit);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. Donotallowearlycompletion), Survey.DontAllowEarlyCompletion);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DoNotAllowSurveyorSave), Survey.DoNotAllowSurveyorSave);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. HideYellowNote), Survey.HideYellowNote);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. HideSaveButton), Survey.HideSaveButton);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DontAllowCancel), Survey.DoNotAllowCancel);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DoNotShowCollectMultiMedia), Survey.DoNotShowCollectMultiMedia);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DisallowDeleteResults), Survey.DisallowDeleteSubjects);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. Chapternavigatefreely), Survey.ChpaterJumpsAreWild);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. AllowFastSwitching), Survey.AllowFastSwitch);						
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. HideBack), Survey.HideBack);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. HideFast), Survey.HideFast);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. HideEnd), Survey.HideEnd);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DoNotShowNumOfQuestions), Survey.DoNotShowNumOfQuestions);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. PrintRules), Survey.PrintRules);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DoNotPrintQuestionNumbers), Survey.DoNotPrintQuestionNumbers);			
			// Shown inverted: the survey stores a hide flag, but the item reads as "show", and
			// ItemCheck passes its checked state to SetShowQuestionInstructions.
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. ShowQuestionInstructions), !Survey.HideQuestionInstructions);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. HideChildSurveyMenu), Survey.HideChildSurveyMenu);			
			lstSurveyProps.Items.Add(CreateProp(SurveyPropertiesControl.eCheckedProperties. DoNotModifyFiltered), Survey.DoNotModifyFiltered);			
		}

		private ObjectString<SurveyPropertiesControl.eCheckedProperties> CreateProp(SurveyPropertiesControl.eCheckedProperties inProp)
		{
			// The label is read from CheckedPropertiesStr by the enum's integer value, so the
			// array must follow the enum's numbering. For example, the member with value 0 gets
			// element 0, and a value past the array's end throws IndexOutOfRangeException.
			return new ObjectString<SurveyPropertiesControl.eCheckedProperties>(inProp, CheckedPropertiesStr[(int)inProp]);
		}	
		#endregion

		#region Controller interactions
		

		private void lstSurveyProps_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Skipped during a refresh so that loading the list does not call the engine setters.
			if (mInUpdateMode)
				return;
			// The item's carried enum value, not its position, picks the setter, so reordering
			// FillCheckedListBox does not change the mapping.
			ObjectString<SurveyPropertiesControl.eCheckedProperties> os = (ObjectString<SurveyPropertiesControl.eCheckedProperties>)lstSurveyProps.Items[e.Index];
			switch (os.Value)
			{
				case eCheckedProperties.ShowTopPanel:
					// ItemCheck fires before the item's state changes, so e.NewValue, not the
					// item's current check state, gives the value the user chose. Indeterminate
					// counts as false here and in every case below.
					mSurveyEngine.SetShowHeaderPanel(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.Donotallowearlycompletion:
					mSurveyEngine.SetDoNotAllowEarlyCompletion(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.Chapternavigatefreely:
					mSurveyEngine.SetChapterNavWild(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.RuninLoop:
					mSurveyEngine.SetRunInLoop(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.ShortIDasIndex:
					mSurveyEngine.SetShowQuestionShortID(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.Donotautogeneratereportindex:
					mSurveyEngine.SetDoNotAutoGenerateReportIndex(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.HideBack:
					mSurveyEngine.SetHideBack(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.Review:
					mSurveyEngine.SetReview(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DescriptioninTitle:
					mSurveyEngine.SetDescriptionInTitle(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.InvisibleinList:
					mSurveyEngine.SetInvisibleInList(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.Donotallowtomodify:
					mSurveyEngine.SetDontAllowModify(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.AcceptMultimedia:
					mSurveyEngine.SetAcceptMultimedia(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.AddShortcut:
					mSurveyEngine.SetAddShortcut(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.ChapterLocator:
					mSurveyEngine.SetShowChapterLocator(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.ShowNumbers:
					mSurveyEngine.SetShowQuestionNumbers(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.ShowSerialIndicator:
					mSurveyEngine.SetSerialIndicator(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.PrompOnSubmit:
					mSurveyEngine.SetPromptOnSubmit(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.PromptOnCancel:
					mSurveyEngine.SetPromptOnCancel(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.PromptOnFilter:
					mSurveyEngine.SetPromptOnFilter(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DoNotPromptAnyMsgOnCancel:
					mSurveyEngine.SetDoNotPromptAnyMsgOnCancel(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DoNotPromptAnyMsgOnFilter:
					mSurveyEngine.SetDoNotPromptAnyMsgOnFilter(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DoNotAllowSurveyorSave:
					mSurveyEngine.SetDoNotAllowSurveyorSave(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.HideYellowNote:
					mSurveyEngine.SetHideYellowNote(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.HideSaveButton:
					mSurveyEngine.SetHideSaveButton(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DontAllowCancel:
					mSurveyEngine.SetDoNotAllowToCancel(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.HideFast:
					mSurveyEngine.SetHideFast(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.HideEnd:
					mSurveyEngine.SetHideEnd(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.PrintRules:
					mSurveyEngine.SetPrintRules(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DoNotPrintQuestionNumbers:
					mSurveyEngine.SetDoNotPrintQuestionNumbers(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DoNotShowCollectMultiMedia:
					mSurveyEngine.SetDoNotShowCollectMultiMedia(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DoNotShowNumOfQuestions:
					mSurveyEngine.SetDoNotShowNumOfQuestions(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.AllowFastSwitching:
					mSurveyEngine.SetAllowFastSwitch(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DisallowDeleteResults:
					mSurveyEngine.SetDisallowDeleteSubjects(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.ShowQuestionInstructions:
					mSurveyEngine.SetShowQuestionInstructions(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.HideChildSurveyMenu:
					mSurveyEngine.SetHideChildSurveyMenu(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.ResultAttachmentStartAsDoNotReport:
					mSurveyEngine.SetResultAttachmentStartAsDoNotReport(e.NewValue == CheckState.Checked);
					break;
				case eCheckedProperties.DoNotModifyFiltered:
					mSurveyEngine.SetDoNotModifyFiltered(e.NewValue == CheckState.Checked);
					break;
			}
		}

        private void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
        {
            // Texts are rebuilt first, then the buttons are shown or hidden, then the buckets are
            // reloaded for the new language. The constants list is not reloaded here.
            SetSurveyTexts();
            LockNonTranslatedUI(mSurveyEngine.IsDefaultLanguageSet());
            bucketListView1.SetBuckets(mSurveyEngine.GetBucketData());
        }

        private void LockNonTranslatedUI(bool inIsDefaultLanguage)
        {
            // Adding or editing constants and buckets is offered only while the default language
            // is active.
            constListView1.ShowButtons = inIsDefaultLanguage;
            bucketListView1.ShowButtons = inIsDefaultLanguage;
        }

        #endregion

        #region Survey Texts
        private void SetSurveyTexts()
        {
            // A new wrapper is built around Survey on every call, so the grid always edits the
            // current survey rather than an older wrapper. This runs on each UpdateProps and on
            // each language change.
            mSurveyTextsObject = new SurveyTextsObject(Survey);
            propSurveyTexts.SelectedObject = mSurveyTextsObject;
        }

        private void propSurveyTexts_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // The changed grid row's label names the text, and its new value is passed as a string
            // through ToString, which needs a non-null value.
            SurveyTextWasChanged(e.ChangedItem.Label, e.ChangedItem.Value.ToString());   
        }
        #endregion
    }
}

/*
 * Renders a free-text question in one of several forms chosen by the logic question's flags.
 * AnswerFromList gives a combo box, a list box, an auto-complete text box with a drop list, or
 * radio buttons. ShowAsSignature and ShowAsPaintOnImage give a SignatureControl with a clear
 * button, and any other question gets a text box with an optional length label. Render calls
 * InitRender (which itself calls base.Render), restores the stored answer, adds the controls to
 * AnswerPanel and relays them out through ReArrangeControls. Handlers write into CurrSubjectAnswer
 * only after mRendered is set, and DetachSpecific drops every control reference so the next Render
 * rebuilds them.
 */
namespace SurveyToGo.QuestionsGUI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using SurveyToGo.ControlLib.Pocket;
	using SurveyToGo.ExecuteEngines;
	using SurveyToGo.Logic;
    using SurveyToGo.Resources;

	public sealed class QuestionFreeText : PocketQuestion
	{
		#region Private Declerations
		/// <summary>
		/// Added to AnswerPanel only when LimitFreeText is set, but it is created for every plain
		/// text question.
		/// </summary>
		Label mLabelTxtLen;

		TextBox mTextBox;
		SignatureControl mSign;
		Button mSignClear;
		/// <summary>
		/// One button per list item, each with the item's Value in its Tag.
		/// </summary>
		System.Collections.Generic.List<WrappingRadioButton> mRadios;
		
		ComboBox mCombo;
        SimpleDataList mSimpleDataList;
        
		AutoCompleteTextBox mTextBoxAutoComplete;
		/// <summary>
		/// Built only while null; DetachSpecific clears it, so each render after a detach rebuilds
		/// it.
		/// </summary>
		AutoCompleListItem[] mItems;
		/// <summary>
		/// Each tick disables the timer before focusing the auto-complete box, so one enabling
		/// gives one tick.
		/// </summary>
		Timer mTimer;
		ListBox mList;

		/// <summary>
		/// True while Enter moves focus itself, so mTextBox_GotFocus does not count that as a user
		/// focus.
		/// </summary>
		bool mNotUser = false;
		/// <summary>
		/// Set by a user focus; FocusedControl returns a control only while this is true.
		/// </summary>
		bool mDoRegFocus = false;

		#endregion

		public QuestionFreeText(Question inBaseQues):
			base(inBaseQues)
		{
            // Signature and paint-on-image questions pass false here, and all others pass true;
            // ReArrangeControls sets it again on each relayout.
            SetSIP(!inBaseQues.ShowAsSignature && !inBaseQues.ShowAsPaintOnImage);
		}

		protected override void DetachSpecific()
		{
			base.DetachSpecific();

			// The length label is disposed only while it has no parent.
			if(mTimer != null)
			{
				mTimer.Dispose();
				mTimer = null;
			}

			if(mLabelTxtLen != null && mLabelTxtLen.Parent == null)
			{
				mLabelTxtLen.Dispose();
				mLabelTxtLen = null;
			}

            mSimpleDataList = null;
            mLabelTxtLen = null;
			mTextBox = null;
			mSign = null;
			mSignClear = null;
			mRadios = null;
			mCombo = null;
			mTextBoxAutoComplete = null;
			mItems = null;
			mList = null;
		}

        private void InitRender()
        {
            // base.Render runs here, so Render must call InitRender and never call base.Render a
            // second time.
            base.Render();

            if (LogicQuestion.AnswerFromList)
            {
                mSimpleDataList = new SimpleDataList();
                mSimpleDataList.Items = new SimpleDataListItem[2];
                {
                    mSimpleDataList.Items[0] = new SimpleDataListItem();
                    mSimpleDataList.Items[0].Display = "Disp1";
                    mSimpleDataList.Items[0].Value = "Val1";
                    
                    mSimpleDataList.Items[1] = new SimpleDataListItem();
                    mSimpleDataList.Items[1].Display = "Disp2";
                    mSimpleDataList.Items[1].Value = "Val2"; 
                }

                if (mLogicQuestion.RenderCombo)
                {
                    mCombo = Collector.Create(new ComboBox());
                    mCombo.Visible = true;
                    mCombo.Location = Scaler.CreatePoint(5, 2);
                    mCombo.Font = AnswerFont;
                    if (RTL) mCombo.RightToLeft = RightToLeft.Yes;
                    // DropDownList allows no typed text, so the selection is always one of the
                    // items.
                    mCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    for (int i = 0; i < mSimpleDataList.Items.Length; i++)
                    {
                        mCombo.Items.Add(mSimpleDataList.Items[i]);
                    }
                    mCombo.SelectedIndexChanged += answerChanged_combo;
                }
                else if (mLogicQuestion.RenderList)
                {
                    mList = Collector.Create(new ListBox());
                    mList.Visible = true;
                    mList.Location = Scaler.CreatePoint(5, 2);
                    mList.Height = Scaler.GetFactorY(195);
                    mList.Font = AnswerFont;
                    mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
                    if (RTL) mList.RightToLeft = RightToLeft.Yes;
                    for (int i = 0; i < mSimpleDataList.Items.Length; i++)
                    {
                        mList.Items.Add(mSimpleDataList.Items[i]);
                    }
                    mList.SelectedIndexChanged += answerChanged_list;
                }
                else if (mLogicQuestion.AutoComplete)
                {
                    mTextBoxAutoComplete = Collector.Create(new AutoCompleteTextBox());
                    if (mLogicQuestion.AutoCompleteNotFullList)
                    {
                        mTextBoxAutoComplete.PartialList = true;
                        mTextBoxAutoComplete.PartialListText = ResMgr.GetString(eQuestionStrings.QuestionsAutoCompleteLong);
                    }
                    mTextBoxAutoComplete.Visible = true;
                    mTextBoxAutoComplete.Location = Scaler.CreatePoint(5, 2);
                    mTextBoxAutoComplete.Font = AnswerFont;
                    mTextBoxAutoComplete.GotFocus += mTextBox_GotFocus;
                    mTextBoxAutoComplete.IndexChanged += mTextBoxAutoComplete_IndexChanged;
                    if (RTL)
                    {
                        mTextBoxAutoComplete.TextAlign = HorizontalAlignment.Right;
                        // Under RTL the box is also made multiline along with the right alignment.
                        mTextBoxAutoComplete.Multiline = true;
                    }

                    // mList serves as the auto-complete drop list; it is handed to
                    // SetItemsAndListBox and added to AnswerPanel in Render.
                    mList = Collector.Create(new ListBox());

                    mTimer = new System.Windows.Forms.Timer();
                    mTimer.Interval = 50;
                    mTimer.Tick += mTimer_Tick;

                    mList.Left = Scaler.GetFactorX(5);
                    // This width is replaced by MaxWidth in ReArrangeControls.
                    mList.Size = new Size(MaxWidth + Scaler.GetFactorX(12), Scaler.GetFactorY(110));

                    if (mItems == null)
                    {
                        mItems = new AutoCompleListItem[mSimpleDataList.Items.Length];
                        for (int i = 0; i < mSimpleDataList.Items.Length; i++)
                        {
                            mItems[i] = new AutoCompleListItem(mSimpleDataList.Items[i].Display, mSimpleDataList.Items[i].Value);
                        }
                    }

                    mTextBoxAutoComplete.SetItemsAndListBox(mItems, mList, false);

                    mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
                }
                else
                {
                    mRadios = new System.Collections.Generic.List<WrappingRadioButton>();

                    int cnt = mSimpleDataList.Items.Length;
                    mRadios.Capacity = cnt;

                    for (int i = 0; i < cnt; i++)
                    {
                        WrappingRadioButton r = null;
                        r = Collector.Create(new WrappingRadioButton());
                        r.Text = mSimpleDataList.Items[i].Display;
                        r.Click += answerChanged_Radio;
                        r.Left = Scaler.GetFactorX(5);
                        r.Font = AnswerFont;
                        r.AutoSize = true;
                        // Render compares Tag.ToString() with the stored answer to restore the
                        // check, and the click handler copies it into TextAnswer.
                        r.Tag = mSimpleDataList.Items[i].Value;
                        r.FlatStyle = FlatStyle.Flat;
                        mRadios.Add(r);
                    }
                }
            }
            else if (LogicQuestion.ShowAsSignature)
            {
                mSign = new SignatureControl();
                mSign.Location = Scaler.CreatePoint(5, 2);
                mSign.Size = Scaler.CreateSize(207, 120);

                mSignClear = new Button();
                mSignClear.Size = Scaler.CreateSize(72, 21);
                // Under RTL the button's right edge lines up with the signature area's right edge.
                if (RTL) mSignClear.Left = mSign.Right - mSignClear.Width;
                else mSignClear.Left = mSign.Left;
                mSignClear.Text = ResMgr.GetString(eQuestionStrings.QuestionFreeTextClear);
                mSignClear.Click += clrBtn_Click;
                mSignClear.FlatStyle = FlatStyle.Flat;
            }
            else if (LogicQuestion.ShowAsPaintOnImage)
            {
                mSign = new SignatureControl();

                // mSign must exist before this call, because GetQuestionBGPic sets its ShowBorder.
                Bitmap bmp = GetQuestionBGPic();
                mSign.SetColor(Color.Red);
                if (bmp != null)
                {
                    mSign.SetBGImage(bmp);
                    // The bitmap is disposed right after being handed to SetBGImage.
                    bmp.Dispose();
                }
                else
                {
                    mSign.SetBGImage(null);
                }

                mSign.Location = Scaler.CreatePoint(5, 2);
                // ReArrangeControls later sets this height to QuestionAnswerRequestedSize minus 40
                // scaled pixels.
                mSign.Size = new Size(MaxWidth, MaxHeight - Scaler.GetFactorY(40));

                mSignClear = new Button();
                mSignClear.Size = Scaler.CreateSize(72, 21);
                if (RTL) mSignClear.Left = mSign.Right - mSignClear.Width;
                else mSignClear.Left = mSign.Left;
                mSignClear.Text = ResMgr.GetString(eQuestionStrings.QuestionFreeTextClear);
                mSignClear.Click += clrBtn_Click;
                mSignClear.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                mLabelTxtLen = Collector.Create(new Label());
                mTextBox = Collector.Create(new TextBox());
                mTextBox.BorderStyle = BorderStyle.FixedSingle;

                // REGISTER EVENTS
                mTextBox.TextChanged += answerChanged;
                mTextBox.KeyPress += new KeyPressEventHandler(mTextBox_KeyPress);
                mTextBox.GotFocus += mTextBox_GotFocus;

                // CONFIGURE

                //Coordinates
                mTextBox.Location = new Point(Scaler.GetFactorX(5), Scaler.GetFactorY(2));

                //Text
                mTextBox.Font = AnswerFont;
                // Scales the text box's default height by the Y factor.
                mTextBox.Height = Scaler.GetFactorY(mTextBox.Height);

                //MULTILINE FALG
                if (!mLogicQuestion.SingleLineTextBox)
                {
                    mTextBox.Multiline = true;
                    mTextBox.ScrollBars = ScrollBars.Vertical;
                }

                //PASSWORD - MASK CHARACTERS
                if (mLogicQuestion.ShowAsPassword)
                {
                    mTextBox.PasswordChar = '*';
                }

                //LENGTH LABEL
                mLabelTxtLen.Font = AnswerFont;
                mLabelTxtLen.Left = mTextBox.Left;
                mLabelTxtLen.Height = Scaler.GetFactorY(16) ;
            }
        }

		private Bitmap GetQuestionBGPic()
		{
			Bitmap bmp = null;

			if( bmp == null ) {
				mSign.ShowBorder = true;

                Size s = AnswerPanel.ClientSize;
                // Width follows the panel's client area, and height matches the paint area
                // ReArrangeControls sets.
                bmp = new Bitmap(s.Width, QuestionAnswerRequestedSize - Scaler.GetFactorY(40));
				// If drawing fails, the bitmap is still returned, just without the white fill.
				try {
					using (Graphics g = Graphics.FromImage(bmp)) {
                        g.FillRectangle(BrushLib.WhiteBrush, new Rectangle(0, 0, bmp.Size.Width, bmp.Size.Height));
                    }
				} catch {}
			}

			return bmp;

		}

		// METHODS
		public override void Render()
		{
            InitRender();

            if (LogicQuestion.AnswerFromList)
            {
                string answer = string.Empty;
                try
                {
                    // Both an empty answer and an exception give an empty string, which matches no
                    // item, so nothing is preselected.
                    answer = CurrSubjectAnswer.IsEmpty() ? string.Empty : CurrSubjectAnswer.TextAnswer;
                }
                catch (Exception) 
                {
                    answer = string.Empty;
                }

                if (mLogicQuestion.RenderCombo)
                {
                    // Cleared first, so a stored value not in the list leaves no selection; if two
                    // items share a value, the last one wins.
                    mCombo.SelectedIndex = -1;
                    for (int i = 0; i < Answers.Count; i++)
                    {
                    }
                    for (int i = 0; i < mCombo.Items.Count; i++)
                    {
                        if(((SimpleDataListItem)mCombo.Items[i]).Value == answer)
                            mCombo.SelectedIndex = i;
                    }
                    AnswerPanel.Controls.Add(mCombo);
                }
                else if (mLogicQuestion.RenderList)
                {
                    mList.SelectedIndex = -1;
                    for (int i = 0; i < mList.Items.Count; i++)
                    {
                        if (((SimpleDataListItem)mList.Items[i]).Value == answer)
                            mList.SelectedIndex = i;
                    }
                    AnswerPanel.Controls.Add(mList);
                }
                else if (mLogicQuestion.AutoComplete)
                {
                    mTextBoxAutoComplete.SetSelected(answer);

                    AnswerPanel.Controls.Add(mTextBoxAutoComplete);
                    AnswerPanel.Controls.Add(mList);
                }
                else
                {
                    foreach (var r in mRadios)
                    {
                        // Each radio is checked or unchecked explicitly, so at most the button
                        // whose Tag equals the stored answer ends up checked.
                        bool isSelected = r.Tag.ToString() == answer;
                        r.Checked = isSelected;
                        AnswerPanel.Controls.Add(r);
                    }
                }
            }
            else if (!LogicQuestion.ShowAsSignature && !LogicQuestion.ShowAsPaintOnImage)
            {
                mTextBox.Text = CurrSubjectAnswer.TextAnswer;

                // Add Controls to PocketQuestion
                AnswerPanel.Controls.Add(mTextBox);

                if (mLogicQuestion.LimitFreeText)
                {
                    UpdateLabelTxtLen();
                    AnswerPanel.Controls.Add(mLabelTxtLen);
                }
            }
            else
            {
                AnswerPanel.Controls.Add(mSign);
                AnswerPanel.Controls.Add(mSignClear);
                // An empty or null stored answer leaves the signature area blank; otherwise the
                // stored string is parsed back into strokes.
                if (CurrSubjectAnswer.TextAnswer != null && CurrSubjectAnswer.TextAnswer != string.Empty)
                {
                    System.Collections.Generic.List<Point[]> points = SignatureControl.GetStringAsPointList(CurrSubjectAnswer.TextAnswer);
                    mSign.Lines = points;
                }
            }

            DoRelayout(null);
		}

		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			return ReArrangeControls();
		}

		private int ReArrangeControls()
		{
			int ret = -1;
			// myTop tracks the next free vertical position; ret is the content bottom returned for
			// the panel and stays -1 if there are no radios.
			int myTop = 0;
            int margin = Scaler.GetFactorY(5);

			if (LogicQuestion.AnswerFromList)
			{
				if (mLogicQuestion.RenderCombo)
				{
					// The combo's bottom plus the margin is returned.
					ret = myTop = mCombo.Bottom + margin;
					mCombo.Width = MaxWidth;
				}
				else if (mLogicQuestion.RenderList)
				{
                    // The list height fills the requested answer area less one margin.
                    int max = QuestionAnswerRequestedSize - margin;
					mList.Width = MaxWidth - Scaler.GetFactorX(5);
					mList.Height = max;
					myTop = ret = mList.Bottom;
				}
				else if (mLogicQuestion.AutoComplete)
				{
					// For example, with QuestionAnswerRequestedSizeWithSIP 200 and a 20-pixel box,
					// max is 199, the list starts at 21 with height 178, and its bottom lands at
					// 199.
					int max = QuestionAnswerRequestedSizeWithSIP - 1;

					mTextBoxAutoComplete.Top = myTop;
					mTextBoxAutoComplete.Width = MaxWidth;

					mList.Top = mTextBoxAutoComplete.Bottom + 1;
					mList.Width = MaxWidth;
					mList.Height = max - mTextBoxAutoComplete.Height - 1;

					myTop = ret = mList.Bottom;
				}
				else
				{
					foreach (RadioButton r in mRadios)
					{
						r.Top = myTop;
						// Fixing the minimum and maximum width to MaxWidth with height 0 makes
						// each auto-sized button wrap at the panel width while its height follows
						// its text.
						r.MinimumSize = r.MaximumSize = new Size(MaxWidth, 0);
						// After the loop, ret is the last button's bottom plus the scaled gap.
						myTop += r.Height + Scaler.GetFactorY(5);
						ret = r.Bottom + Scaler.GetFactorY(5);
					}
				}
			}
			else if (LogicQuestion.ShowAsSignature || LogicQuestion.ShowAsPaintOnImage)
			{
                if (LogicQuestion.ShowAsPaintOnImage)
                {
                    mSign.Size = new Size(MaxWidth, QuestionAnswerRequestedSize - Scaler.GetFactorY(40));
                }

				// The clear button sits 2 scaled pixels below the signature area.
				mSignClear.Top = mSign.Bottom + Scaler.GetFactorY(2);

				ret = mSignClear.Bottom + margin;
			}
			else
			{
				mTextBox.Width = MaxWidth;

				if (!mLogicQuestion.SingleLineTextBox)
				{
					if (mLogicQuestion.MediumSizeTextBox)
					{
						mTextBox.Height = Scaler.GetFactorY(80);
					}
					else
					{
						// For example, with QuestionAnswerRequestedSizeWithSIP 300 and a factor of
						// 1, the box is 298 high, or 276 when LimitFreeText leaves room for the
						// 6-pixel gap and 16-pixel label.
						int height = QuestionAnswerRequestedSizeWithSIP - Scaler.GetFactorY(2);

						if (mLogicQuestion.LimitFreeText)
						{
							height -= Scaler.GetFactorY(6) + Scaler.GetFactorY(16);
						}

						mTextBox.Height = height;
					}
				}

				ret = mTextBox.Bottom;

				if (mLogicQuestion.LimitFreeText)
				{
					mLabelTxtLen.Width = MaxWidth;
					mLabelTxtLen.Top = mTextBox.Bottom + Scaler.GetFactorY(6);

					ret = mLabelTxtLen.Bottom;
				}
			}

            // Every relayout sets SIP: on only for the auto-complete list form, off for all other
            // forms.
            if (mLogicQuestion.AutoComplete && mLogicQuestion.AnswerFromList)
            {
                SetSIP(true);
            }
            else
            {
                SetSIP(false);
            }

			return ret;
		}

		#region EventHandlers

		private void mTextBoxAutoComplete_IndexChanged(object sender, AutoCompleteTextBox.AutoCompleteEventArgs inArgs)
		{
            if (mRendered)
            {
                // The answer is reset first, so a deselection (Idx -1) leaves it empty while still
                // clearing the error and raising OnAnswered.
                ResetSubjectAnswer();
                if(inArgs.Idx!=-1)
                {
                    // The item's TextID is stored as the answer and its visible text as
                    // AdditionalText.
                    CurrSubjectAnswer.TextAnswer = inArgs.Item.TextID;
                    CurrSubjectAnswer.AdditionalText = inArgs.Item.Text;
                }

                ErrorMsg = string.Empty;
                OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
            }
		}

        private void answerChanged_list(object sender, EventArgs e)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                if (mList.SelectedIndex != -1)
                {
                    CurrSubjectAnswer.TextAnswer = ((SimpleDataListItem)mList.SelectedItem).Value;
                    CurrSubjectAnswer.AdditionalText = ((SimpleDataListItem)mList.SelectedItem).Display;
                }

                ErrorMsg = string.Empty;
                OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
            }
        }

        private void answerChanged_combo(object sender, EventArgs e)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                if (mCombo.SelectedIndex != -1)
                {
                    CurrSubjectAnswer.TextAnswer = ((SimpleDataListItem)mCombo.SelectedItem).Value;
                    // Unlike the list handler, the displayed text comes from mCombo.Text rather
                    // than the item's Display.
                    CurrSubjectAnswer.AdditionalText = mCombo.Text;
                }

                ErrorMsg = string.Empty;
                OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
            }
        }

        private void answerChanged_Radio(object sender, EventArgs e)
        {
            // Clicks are also ignored while a message box is showing or the question is detaching.
            if (mRendered && !MsgBox.IsShowing && !Detaching)
            {
                ResetSubjectAnswer();

                foreach (RadioButton r in mRadios)
                {
                    // Only the button that raised the click, and only if now checked, supplies the
                    // answer.
                    if (sender.Equals(r) && r.Checked)
                    {
                        CurrSubjectAnswer.TextAnswer = ((WrappingRadioButton)r).Tag.ToString();
                        CurrSubjectAnswer.AdditionalText = r.Text;
                    }
                }

                ErrorMsg = string.Empty;
                OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
            }
        }

		private void mTimer_Tick(object sender, EventArgs e)
		{
			mTimer.Enabled = false;
            if (mLogicQuestion.AutoComplete)
            {
                mTextBoxAutoComplete.Focus();
            }
		}

		public override void AnswerChanged()
		{
			base.AnswerChanged();

			// List forms rely on their own handlers, so only text and signature forms are synced
			// here.
			if (!LogicQuestion.AnswerFromList)
			{
				if (!LogicQuestion.ShowAsSignature && !LogicQuestion.ShowAsPaintOnImage)
				{
					answerChanged(mTextBox, EventArgs.Empty);
				}
				else
				{
					// The strokes are serialized with GetLinesAsString, the format
					// GetStringAsPointList reads back in Render.
					CurrSubjectAnswer.TextAnswer = SignatureControl.GetLinesAsString(mSign.Lines);

					if (mSign.HasSigniture)
					{
					}
				}
			}
		}

		private int TextLen
		{
			get
			{
				return Math.Max(0, mTextBox.Text.Length - 2);
			}
		}

		private void answerChanged(object sender, EventArgs e)
		{
            if (mRendered)
            {
                UpdateLabelTxtLen();
                // The whole text is copied, so the stored answer always mirrors the box exactly.
                CurrSubjectAnswer.TextAnswer = mTextBox.Text.Substring(0, mTextBox.Text.Length);
                ErrorMsg = string.Empty;
            }
		}

		private void UpdateLabelTxtLen()
		{
			// Shows the limit minus the current length, such as 70 for a limit of 100 and 30
			// characters; the number goes negative when the text is longer than the limit.
			mLabelTxtLen.Text = ResMgr.GetString(eQuestionStrings.QuestionFreeTextLettersLeft) + (mLogicQuestion.FreeTextLimit - mTextBox.Text.Length);
		}
		#endregion EventHandlers

		protected override void UpdateErrorMsgNew()
        {
			if (!WasAnsweredCorrectly)
            {
				// An unanswered question gets the not-answered message; any other failure here is
				// treated as text over the limit.
				if (!WasAnswered)
                {
                    ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgNotAnswered);
                }
				else
                {
                    string toLongMsg = ResMgr.GetString(eQuestionStrings.QuestionFreeTextToLong);
                    try
                    {
                        // The message is formatted with FreeTextLimit as argument 0.
                        ErrorMsg = string.Format(toLongMsg, mLogicQuestion.FreeTextLimit);
                    }
                    catch
                    {
                        ErrorMsg = string.Format(ResMgr.GetString(eQuestionStrings.QuestionFreeTextToLong), mLogicQuestion.FreeTextLimit);
                    }
                }
            }
		}

		public override void Enter(bool inFromRender)
		{
			mNotUser = true;
			mDoRegFocus = false;

			// Focus and SIP handling apply only to a rendered plain text box.
			if( !LogicQuestion.AnswerFromList && !LogicQuestion.ShowAsSignature && !LogicQuestion.ShowAsPaintOnImage && mRendered )
			{
				if( !inFromRender )
				{
					mTextBox.Focus();
				}

                SetSIP(true);
                // Puts the caret after the last character, so typing continues the existing text.
                mTextBox.Select(mTextBox.Text.Length, mTextBox.Text.Length);
			}

			mNotUser = false;
		}

		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
                bool wasAnswered = false;
					if (LogicQuestion.ShowAsSignature)
					{
                        try
                        {
                            // Requires both the base answered state and drawn strokes; with no
                            // control (before render or after detach) only the base state counts,
                            // and an exception counts as answered.
                            wasAnswered = WasAnswered && (mSign == null || mSign.HasSigniture);
                        }
                        catch
                        {
                            wasAnswered = true;
                        }
					}
                    else if (LogicQuestion.ShowAsPaintOnImage)
                    {
                        try
                        {
                            wasAnswered = WasAnswered && (mSign == null || mSign.HasSigniture);
                        }
                        catch
                        {
                            wasAnswered = true;
                        }
                    }
					else if (LogicQuestion.AnswerFromList)
					{
                        // An absent or empty item list passes; otherwise a non-empty TextAnswer is
                        // needed.
                        wasAnswered = (mSimpleDataList == null || mSimpleDataList.Items.Length == 0 || !string.IsNullOrEmpty(CurrSubjectAnswer.TextAnswer));
					}
					else
                    {
                        // A length equal to the limit passes; for example, a limit of 10 rejects
                        // 11 characters.
                        wasAnswered = (this.WasAnswered && (!mLogicQuestion.LimitFreeText || !(CurrSubjectAnswer.TextAnswer.Length > mLogicQuestion.FreeTextLimit)));
					}

                return wasAnswered;
			}
		}

		#region key_pressed event handlers
		private void mTimerTextChange_Tick(object sender, EventArgs e)
		{
			if( mTextBox.Text.Substring( 0, mTextBox.Text.Length) != CurrSubjectAnswer.TextAnswer )
			{
				answerChanged(mTextBox, EventArgs.Empty);
			}
		}

		private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( mLogicQuestion.LimitFreeText )
			{
				// At the limit, printable keys are blocked, while control keys such as backspace
				// still pass.
				if( mTextBox.Text.Length >= mLogicQuestion.FreeTextLimit )
				{
					string s = "~!@#$%^&*()_+|`-=\\<>?/;:'\"{}[]";

					if( char.IsPunctuation(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar) )
					{
						e.Handled = true;
					}
					else if( s.IndexOf(e.KeyChar) != -1 )
					{
						e.Handled = true;
					}
				}      
			}
		}
		#endregion

		private void mTextBox_GotFocus(object sender, EventArgs e)
		{
			if( !mNotUser )
			{
				mDoRegFocus = true;
			}
		}

		private void clrBtn_Click(object sender, EventArgs e)
		{
			CurrSubjectAnswer.TextAnswer = string.Empty;
			// The stored answer is cleared along with the drawn strokes.
			mSign.Clear();
		}

		#region IFocusableControl Members

		public override bool ShouldFocus()
		{
			return true;
		}

		public override Control FocusedControl
		{
			get
			{
				// Returns null until the user has focused one of the text boxes.
				return mDoRegFocus ? base.FocusedControl : null;
			}
		}

		#endregion
	}
}

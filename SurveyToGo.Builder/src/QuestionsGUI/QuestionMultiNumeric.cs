/*
 * Shows a multi-value numeric question as one row panel per visible topic. Each row can hold a
 * topic label and, for selectable topics, a numeric edit box; a running-total label can sit on
 * top. InitRender creates the controls, indexed by position in Topics. Render fills the boxes from
 * the saved decimal answers, and ReArrangeControls places each row either inline or stacked. Every
 * text change rebuilds the subject's decimal answers from all the boxes. Validation checks each
 * visible, selectable value against the range and can check the sum against a global maximum;
 * -99999 in ChoicesDec marks an empty entry.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SurveyToGo.Logic;

using SurveyToGo.Pocket;
using SurveyToGo.Resources;

using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.QuestionsGUI
{
	public class QuestionMultiNumeric : PocketQuestion
	{		
		private System.Windows.Forms.Label		mGlobalMax;
		/// <summary>
		/// These arrays are indexed by position in Topics, not by Topic.Index. Entries for hidden
		/// topics stay null, and mNumBoxes is also null for topics that are not selectable.
		/// </summary>
		private SPNumEdit[]						mNumBoxes;
		private DisposablePanel[]				mTopicPanels;
		private System.Windows.Forms.Label[]	mTopicLabels;

		private int kTopicDiff = ControlLib.Pocket.Scaler.GetFactorY(2);

		public QuestionMultiNumeric(Question inBaseQues): base(inBaseQues)
		{
			SetSIP(true);
		}

		protected override void DetachSpecific()
		{
			base.DetachSpecific();

			// The total label is only disposed here when it has no parent.
			if (mGlobalMax != null && mGlobalMax.Parent == null) 
			{
				mGlobalMax.Dispose();
				mGlobalMax = null;
			}
			mNumBoxes = null;
			mTopicPanels = null;
			mTopicLabels = null;
		}

		public decimal Minimum
		{
			get {return mLogicQuestion.RangeMin;}
		}

		public decimal Maximum
		{
			get {return mLogicQuestion.RangeMax;}
		}

		public override void Render()
		{
			InitRender();

			for (int i=0; i<Topics.Count; i++)
			{				
				Topic loTopic = Topics[i];
				if (!base.InvisibleTopicIndices.Contains(loTopic.Index))
				{								
					// ChoicesDec is indexed by Topic.Index, so an index past the end of the saved
					// array is skipped; entries holding -99999 are left blank.
					if (loTopic.Index < CurrSubjectAnswer.ChoicesDec.Length)
					{
						decimal ldValue = CurrSubjectAnswer.ChoicesDec[loTopic.Index];
						if (ldValue != -99999m)
						{
							mNumBoxes[i].Text = ldValue.ToString();										
						}
					}
					AnswerPanel.Controls.Add(mTopicPanels[i]);
				}
			}

			if ( mLogicQuestion.ShowTotalNumeric)
			{						
				// UpdateGlobalMax runs UpdateRender, which also applies the min, max and input
				// type to every box.
				UpdateGlobalMax();
				AnswerPanel.Controls.Add(mGlobalMax);
			}
			DoRelayout(null);
		}	
		
		private void InitRender()
		{
			base.Render();

			int liTopicCount = Topics.Count;
			bool lbAlt = mLogicQuestion.AltRowColors;

			mNumBoxes = new SPNumEdit[liTopicCount];
			mTopicPanels = new DisposablePanel[liTopicCount];
			mTopicLabels = new Label[liTopicCount];

			Label loTopicLabel;
			Topic loTopic;

			int liCount = -1;
			for (int i=0; i<Topics.Count; i++)
			{				
				loTopic = Topics[i];
				if (!base.InvisibleTopicIndices.Contains(loTopic.Index))
				{
					mTopicPanels[i] = (DisposablePanel) Collector.Create(new DisposablePanel());

					// liCount only counts visible topics, so with AltRowColors the 2nd, 4th, 6th…
					// rows on screen are grey, whichever topics are hidden.
					liCount ++;
					if (liCount % 2 == 1) // even alltså den som visas som udda..
					{
						if (lbAlt)
						{
							mTopicPanels[i].BackColor = Color.LightGray;
						}
					}
					loTopicLabel = null;

					if (loTopic.EffectiveShowTopicLabel) 
					{
						loTopicLabel = Collector.Create(new Label());
						loTopicLabel.UseMnemonic = false;

						loTopicLabel.Text = loTopic.FinalText;											
						UIHelper.SetTextPropsPDA(loTopic, loTopicLabel);
					
						loTopicLabel.Location = new Point(4, 0);
						loTopicLabel.Parent = mTopicPanels[i];				

						mTopicLabels[i] = loTopicLabel;
					}
					
					if (!loTopic.NotSelectable)
					{
						SPNumEdit loNumEdit = Collector.Create(new SPNumEdit());
						// These bounds are only a starting point; ReArrangeControls later sets the
						// width and position again.
						loNumEdit.Bounds = new Rectangle(5, 2, 100, 16);
						loNumEdit.InputType = 
							mLogicQuestion.mAllowFloat ?						
							  eSPNumEditType.Decimal :
							  eSPNumEditType.Integer;
												
						loNumEdit.TextChanged += new EventHandler(answerChanged);
						loNumEdit.GotFocus += new EventHandler(mNumBox_GotFocus);
						loNumEdit.Font = AnswerFont;						
						loNumEdit.Parent = mTopicPanels[i];
						mNumBoxes[i] = loNumEdit;
					}	
				}
			}
				
			if (this.LogicQuestion.ShowTotalNumeric)
			{
				mGlobalMax = Collector.Create(new Label());
				mGlobalMax.Font = AnswerFont;
				mGlobalMax.Left = 5;
				mGlobalMax.Height = Scaler.GetFactorY(24);								
			}				
		}

		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			return ReArrangeControls();
		}

		private int ReArrangeControls()
		{
			int liMaxBottom = -1;
			
			int liStartY = Scaler.GetFactorY(2);

			// A TopicPercentage of 0 or less falls back to 60 percent.
			float lfTopicPercent = 
				LogicQuestion.TopicPercentage > 0 ? 
				  LogicQuestion.TopicPercentage : 60;

			int liTopicWidth = MaxWidth;		
			int liNumBoxWidth = Scaler.GetFactorX(100);
						
			if (mLogicQuestion.ShowTotalNumeric)
			{					
				mGlobalMax.Width = MaxWidth - Scaler.GetFactorX(8);
				mGlobalMax.Top = liStartY;

				// The total label takes the first slot, so the topic rows start below it, with a
				// gap of 6 scaled units.
				liStartY += mGlobalMax.Height + Scaler.GetFactorY(6);
				liMaxBottom = mGlobalMax.Bottom + Scaler.GetFactorY(6);
			}			

			int liStart = 0;
			if (LogicQuestion.TopicInline)
			{
				// Example: with MaxWidth 300 and 60 percent, the label width is 180, the box area
				// is 120 and liStart is 180.
				liTopicWidth = (int) (MaxWidth * (lfTopicPercent / 100));
				liNumBoxWidth = MaxWidth - liTopicWidth;				
				liStart = MaxWidth - liNumBoxWidth;
			}
			else
			{
				// In stacked mode liStart is close to the right edge. It is only used, through
				// liLeft, to right-align a box that has no label when RTL is set; otherwise the
				// box keeps the Left given in InitRender.
				liStart = MaxWidth - Scaler.GetFactorX(1);
			}

			if (mTopicPanels != null) 
			{
				for (int i=0; i<mTopicPanels.Length; i++)
				{					
					if (!base.InvisibleTopicIndices.Contains(this.Topics[i].Index))
					{
						if (mTopicLabels[i] != null)
						{
							mTopicLabels[i].MinimumSize = 
							mTopicLabels[i].MaximumSize = new Size(liTopicWidth - Scaler.GetFactorX(5), 0);
							mTopicLabels[i].AutoSize = true;										
						}
					
						int liTopicHeight = 0;
						// Without a label, the box goes at the top of the row and its horizontal
						// reference is liStart instead of the label's right edge.
						int liTop = mTopicLabels[i] == null ? 0: mTopicLabels[i].Bottom;						
						int liLeft = mTopicLabels[i] == null ? liStart : mTopicLabels[i].Right;

						if (this.Topics[i].NotSelectable)
						{
							// A topic that is not selectable has no box, so its row is the label
							// height plus padding.
							liTopicHeight = liTop + Scaler.GetFactorY(5);
						}
						else
						{
							mNumBoxes[i].Width = liNumBoxWidth - Scaler.GetFactorX(5);
							
							if (LogicQuestion.TopicInline)
							{
								mNumBoxes[i].Top = 0;										
								mNumBoxes[i].Left = liLeft + Scaler.GetFactorX(5);										
							}
							else
							{
								mNumBoxes[i].Top = liTop;
								if ( (RTL) )
								{
									mNumBoxes[i].Left = liLeft - mNumBoxes[i].Width;
								}
							}								

							liTopicHeight = ControlUtil.GetMaxBottom(mTopicLabels[i], mNumBoxes[i]) + Scaler.GetFactorY(5);											
						}
					
						mTopicPanels[i].Top = liStartY;
						mTopicPanels[i].Width = MaxWidth;
						mTopicPanels[i].Height = liTopicHeight;					

						// liStartY moves down past each visible row. liMaxBottom ends at the last
						// row's bottom plus the gap and is returned as the height of the answer
						// panel.
						liStartY += (mTopicPanels[i].Height + kTopicDiff);
						liMaxBottom = mTopicPanels[i].Bottom + kTopicDiff;
					}
				}						
			}
			return liMaxBottom;
		}

		public override void UpdateRender()
		{			
			if (LogicQuestion.ShowTotalNumeric)
			{				
				mGlobalMax.Text = LogicQuestion.TranslatedTotalText;
			
				int liGlobalMax = 0;
			
				if (mNumBoxes != null && mNumBoxes.Length > 0) 
				{
					foreach(SPNumEdit loNumEdit in mNumBoxes)
					{
						if (loNumEdit != null)
						{							
							liGlobalMax += (int) loNumEdit.Value;
						}
					}
				}

				this.mGlobalMax.Text += " " + liGlobalMax;

				if (LogicQuestion.MustReachGlobalMax) 
				{
					// Example: with GlobalMax 100 and boxes adding up to 70, the label ends with
					// the remaining-text string and 30.
					this.mGlobalMax.Text += "   " + 
						mLogicQuestion.TranslatedRemainText + " " + 
						(mLogicQuestion.GlobalMax - liGlobalMax);
				}
			}

			for (int i=0; i<Topics.Count; i++)
			{
				if (mNumBoxes[i] != null) 
				{
					mNumBoxes[i].Min = Minimum;
					mNumBoxes[i].Max = Maximum;
					mNumBoxes[i].InputType = 
						mLogicQuestion.mAllowFloat ? 
						eSPNumEditType.Decimal :
						eSPNumEditType.Integer;

				}
			}
		}		

		private void answerChanged(object sender, System.EventArgs e)
		{	
			if (mRendered)
			{
				ResetSubjectAnswer();
				
				// The answer is rebuilt from scratch: every entry is reset to -99999, then each
				// non-empty box whose text parses is written at its topic's Index. Text that does
				// not parse is left empty without any error.
				CurrSubjectAnswer.InitChoicesDec(this.Topics.Count, -99999m, GetTopicsOrder());
				CurrSubjectAnswer.TopicScaleID = this.mLogicQuestion.TopicScaleID;

				if (LogicQuestion.ShowTotalNumeric)
				{					
					UpdateGlobalMax();
				}

				for (int i=0; i<Topics.Count; i++)
				{
					SPNumEdit loNumEdit = mNumBoxes[i];
					if (loNumEdit != null && !string.IsNullOrEmpty(loNumEdit.Text))
					{
						try
						{
							decimal lcDecValue = decimal.Parse(loNumEdit.Text);

							CurrSubjectAnswer.SetChoiceDec(
								Topics[i].Index, lcDecValue);
						}
						catch
						{
						}
					}
				}
				
				ErrorMsg = string.Empty;
			}
		}	
		
		private void UpdateGlobalMax()
		{
			UpdateRender();
		}
	
		private void mNumBox_GotFocus(object sender, EventArgs e)
		{			
		}

		protected override void UpdateErrorMsgNew()
		{	
			if (!WasAnsweredCorrectly) 
			{				
				string lsMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween);

				try
				{
					ErrorMsg = String.Format(lsMsg, mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);			
				}
				catch
				{
					ErrorMsg = String.Format(
						ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween), 
						mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
				}

				decimal ldValue;
				// The range message is set first. A global-maximum message replaces it only when
				// SupportGlobalMax is on and every value is in range.
				if (LogicQuestion.SupportGlobalMax && IsAllInRange(out ldValue))
				{					
					// Example: with MustReachGlobalMax, GlobalMax 100 and a sum of 90, the message
					// is the not-reached text followed by 100.
					if (LogicQuestion.MustReachGlobalMax && ldValue != LogicQuestion.GlobalMax)
					{
						ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgNotGlobalMax) + LogicQuestion.GlobalMax;
						return;
					}			
					else if (ldValue > LogicQuestion.GlobalMax)
					{											
						ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgGlobalMax) + LogicQuestion.GlobalMax;
					}
				}
			}
		}

		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{										
				bool lbRes = true;
				try 
				{					
					// With no visible topics the answer counts as correct; any exception raised
					// during the check counts as incorrect.
					if (this.VisibleTopicCount > 0) 
					{
						decimal ldValue;						
						lbRes = IsAllInRange(out ldValue);

						if (lbRes && LogicQuestion.SupportGlobalMax)
						{
							if (LogicQuestion.MustReachGlobalMax)
							{
								lbRes = ldValue == LogicQuestion.GlobalMax; 								
							}
							else
							{
								lbRes = ldValue <= LogicQuestion.GlobalMax; 																
							}
						}
					}
				}				
				catch
				{
					lbRes = false;
				}

				return lbRes;
			}
		}

		/// <summary>
		/// True when every visible, selectable entry is either inside RangeMin..RangeMax or empty
		/// with AllowNull; outTotal is the sum of the non-empty entries. A wholly empty answer
		/// passes only with AllowNull, and its total is 0.
		/// </summary>
		private bool IsAllInRange(out decimal outTotal)
		{
			bool lbRes = false;

			outTotal = 0;
			
			if (!CurrSubjectAnswer.IsEmpty())
			{
				bool lbByQuestionAllow = true;

				try
				{					
					for (int i=0; lbByQuestionAllow && i<CurrSubjectAnswer.ChoicesDec.Length; i++)
					{
                        // Here i is a position in ChoicesDec, which is the same as a topic's
                        // Index, and it is checked against both the hidden and the unselectable
                        // index lists.
                        if(InvisibleTopicIndices.IndexOf(i) == -1 && Array.IndexOf(UnselecableTopicIndices, i) == -1)
                        {                            
						    decimal ldValue = CurrSubjectAnswer.ChoicesDec[i];
						
						    // && binds tighter than ||, so an entry fails when it is empty and
						    // nulls are not allowed, or when it is not empty and out of range.
						    // With range 1..10, 0 fails, 5 adds 5, and -99999 passes only with
						    // AllowNull.
						    if (ldValue == -99999m && !LogicQuestion.AllowNull || 						
							    (ldValue < mLogicQuestion.RangeMin || ldValue > mLogicQuestion.RangeMax) && 
							    ldValue != -99999m)
						    {
							    // Clearing this flag ends the loop through its condition, so the
							    // first failing entry stops the check.
							    lbByQuestionAllow = false;
						    }
						    else if (ldValue != -99999m)
						    {
							    outTotal += ldValue;
						    }
                        }
					}
				
					lbRes = lbByQuestionAllow;
				}
				catch
				{
					lbRes = false;
				}
			}

			else if (LogicQuestion.AllowNull)
			{
				lbRes = true;
			}

			return lbRes;
		}

		protected override bool HasHardValidations
		{
			get {return true;}
		}

		public override void Enter(bool inFromRender)
		{
			base.Enter (inFromRender);

			for (int i=0; i<Topics.Count; i++)
			{	
				// Only the first box that already has text gets the selection, placed at the end
				// of its text; if every box is empty, nothing is selected.
				if (mNumBoxes[i] != null && !string.IsNullOrEmpty(mNumBoxes[i].Text)) 
				{					
					// When the call comes from Render, focus is left where it is and only the
					// selection is set.
					if (!inFromRender) 
					{
						mNumBoxes[i].Focus();
					}

					mNumBoxes[i].Select(mNumBoxes[i].Text.Length, mNumBoxes[i].Text.Length);
					return;
				}
			}
		}
	}
}

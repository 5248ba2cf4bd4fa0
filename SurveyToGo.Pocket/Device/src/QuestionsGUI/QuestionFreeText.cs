/*
 * Presents a free-text survey question in one of several forms chosen by the logic question's
 * flags: a pick from a data list (combo box, list box, autocomplete text box with a drop list, or
 * radio buttons), a signature pad, freehand drawing over a picture attachment, or a plain text box
 * with an optional length limit. Render calls InitRender to build the controls, restores the saved
 * answer into them, adds them to AnswerPanel and requests a relayout, and ReArrangeControls
 * positions and sizes them. Change handlers write the chosen value or typed text into
 * CurrSubjectAnswer.TextAnswer and clear ErrorMsg; the list handlers also store display text in
 * AdditionalText and raise OnAnswered. DetachSpecific drops every control reference so the next
 * Render builds a fresh set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.ControlLib.Pocket;
using System.Drawing;
using System.Drawing.Drawing2D;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;

namespace SurveyToGo.QuestionsGUI
{
  /// <summary>
  /// Question of type Free Text (and of the "Signature" presentation type, which is just a renderer for Free Text). 
  /// </summary>
  public sealed class QuestionFreeText : PocketQuestion
  {
    /// <summary>
    /// Shows the letters-left count; only the plain text-box branch creates it, and Render adds it
    /// to the panel only when LimitFreeText is set.
    /// </summary>
    Label mLabelTxtLen;
    TextBox mTextBox;

    
		/// <summary>
		/// Shared by both the signature and the paint-on-image forms; mSignClear wipes its strokes
		/// and the stored answer.
		/// </summary>
		SignatureControl mSign;
    Button mSignClear;

    /// <summary>
    /// One radio per data list item, in list order; each radio's Tag holds the item's Value.
    /// </summary>
    List<WrappingRadioButton> mRadios = null;
    ComboBox mCombo = null;

    /// <summary>
    /// Fetched from the engine in InitRender; SpecificWasAnsweredCorrectly treats a null or empty
    /// list as correctly answered.
    /// </summary>
    SimpleDataList mSimpleDataList = null;

    AutoCompleteTextBox mTextBoxAutoComplete = null;
    /// <summary>
    /// Autocomplete items built from the data list; built only while null, and DetachSpecific nulls
    /// it so it is rebuilt on the next render.
    /// </summary>
    AutoCompleListItem[] mItems = null;

    /// <summary>
    /// Created only in the autocomplete branch; its tick disables itself and moves focus to the
    /// autocomplete box.
    /// </summary>
    Timer mTimer = null;
    /// <summary>
    /// Serves two roles: the list box of the RenderList form, and the drop list handed to the
    /// autocomplete text box.
    /// </summary>
    ListBox mList = null;

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="inBaseQues"></param>
    public QuestionFreeText(Question inBaseQues)
      : base(inBaseQues)
    {
      // The soft input panel is requested only for forms other than signature and paint-on-image.
      SetSIP(!inBaseQues.ShowAsSignature && !inBaseQues.ShowAsPaintOnImage);
    }

    protected override void DetachSpecific()
    {
      // The timer is created with new rather than through Collector, so it is disposed here
      // directly.
      base.DetachSpecific();

      if (mTimer != null)
      {
        mTimer.Dispose();
        mTimer = null;
      }

      // The label is disposed only when it never got a parent, which happens when LimitFreeText is
      // off and Render did not add it to the panel.
      if (mLabelTxtLen != null && mLabelTxtLen.Parent == null)
      {
        mLabelTxtLen.Dispose();
        mLabelTxtLen = null;
      }

      mSimpleDataList = null;
      // Nulling mItems as well forces InitRender to rebuild the autocomplete items from the
      // freshly fetched data list.
      mLabelTxtLen = null; mTextBox = null; mSign = null; mSignClear = null; mRadios = null;
      mCombo = null;
      mTextBoxAutoComplete = null; mItems = null; mList = null;
    }


    /// <summary>
    /// Builds but does not add the controls. Precedence is AnswerFromList first, then
    /// ShowAsSignature, then ShowAsPaintOnImage, else the text box; within list mode it is combo,
    /// then list, then autocomplete, else radios.
    /// </summary>
    private void InitRender()
    {
      base.Render();
      if (base.LogicQuestion.AnswerFromList)
      {
        mSimpleDataList = base.Engine.GetDataList(base.LogicQuestion);
        if (mLogicQuestion.RenderCombo)
        {
          mCombo = Collector.Create(new ComboBox());
          mCombo.Visible = true;
          mCombo.Location = Scaler.CreatePoint(5, 2); ;
          mCombo.Font = AnswerFont;
          if (RTL) { mCombo.RightToLeft = RightToLeft.Yes; }

          // DropDownList stops typing, so the combo can only hold one of the loaded items.
          mCombo.DropDownStyle = ComboBoxStyle.DropDownList;

          for (int i = 0; i < mSimpleDataList.Items.Length; i++)
            mCombo.Items.Add(mSimpleDataList.Items[i]);

          mCombo.SelectedIndexChanged += new EventHandler(answerChanged_combo);
        }
        else if (mLogicQuestion.RenderList)
        {
          mList = Collector.Create(new ListBox());
          mList.Visible = true;
          mList.Location = Scaler.CreatePoint(5, 2); ;
          mList.Height = Scaler.GetFactorY(195);
          mList.Font = AnswerFont;
          // The DoNotShowHScrollInList flag is inverted into HorizontalScrollbar.
          mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
          
          if (RTL) { mList.RightToLeft = RightToLeft.Yes; }

          for (int i = 0; i < mSimpleDataList.Items.Length; i++)
            mList.Items.Add(mSimpleDataList.Items[i]);

          mList.SelectedIndexChanged += new EventHandler(answerChanged_list);
        }
        else if (mLogicQuestion.AutoComplete)
        {
          mTextBoxAutoComplete = Collector.Create(new AutoCompleteTextBox());
          // For a partial list the box gets a survey text to show alongside the candidate items.
          if (mLogicQuestion.AutoCompleteNotFullList)
          {
            mTextBoxAutoComplete.PartialList = true;
            mTextBoxAutoComplete.PartialListText = UILogic.GetSurveyText(this.ObneVan, Logic.eUIPartsSubType.QuestionsAutoCompleteLong);
          }
          mTextBoxAutoComplete.Visible = true;
          mTextBoxAutoComplete.Location = Scaler.CreatePoint(5, 2); ;
          mTextBoxAutoComplete.Font = AnswerFont;
          
          mTextBoxAutoComplete.GotFocus += new EventHandler(mTextBox_GotFocus);
          mTextBoxAutoComplete.IndexChanged += new AutoCompleteTextBox.IndexChangedHandler(mTextBoxAutoComplete_IndexChanged);
          if (RTL) { mTextBoxAutoComplete.TextAlign = HorizontalAlignment.Right; mTextBoxAutoComplete.Multiline=true; }

          // This list gets no handler of its own; SetItemsAndListBox gives it to the autocomplete
          // box, whose IndexChanged event reports the choice.
          mList = Collector.Create(new ListBox());

          mTimer = new Timer();
          // A 50 ms delay before the tick refocuses the autocomplete box.
          mTimer.Interval = 50;
          mTimer.Tick += new EventHandler(mTimer_Tick);


          mList.Left = Scaler.GetFactorX(5);
          mList.Size = new System.Drawing.Size(MaxWidth + Scaler.GetFactorX(12), Scaler.GetFactorY(110));



          if (mItems == null)
          {
            mItems = new AutoCompleListItem[mSimpleDataList.Items.Length];
            for (int i = 0; i < mSimpleDataList.Items.Length; i++)
              mItems[i] = new AutoCompleListItem(mSimpleDataList.Items[i].Display, mSimpleDataList.Items[i].Value);
          }
          mTextBoxAutoComplete.SetItemsAndListBox(mItems, mList, false);

          mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
        }
        else
        {
          mRadios = new List<WrappingRadioButton>();
          mRadios.Capacity = mSimpleDataList.Items.Length;
          for (int i = 0; i < mSimpleDataList.Items.Length; i++)
          {
            WrappingRadioButton r = null;
            r = Collector.Create(new WrappingRadioButton());
            r.Text = mSimpleDataList.Items[i].Display;
            r.Click += new EventHandler(answerChanged_Radio);
            r.Left = Scaler.GetFactorX(5);
            r.Font = AnswerFont;
           
            r.AutoSize = true;
            // Render checks the radio whose Tag string equals the saved answer, and
            // answerChanged_Radio stores this Tag as the answer.
            r.Tag = mSimpleDataList.Items[i].Value;
            r.FlatStyle = FlatStyle.Flat;

            mRadios.Add(r);
          }
        }

      }
      else if (base.LogicQuestion.ShowAsSignature)
      {
        // The signature pad has a fixed scaled size of 207 by 120 and is not created through
        // Collector.
        mSign = new SignatureControl();
        mSign.Location = Scaler.CreatePoint(5, 2); ;
        mSign.Size = Scaler.CreateSize(207, 120);

        mSignClear = new Button();
        mSignClear.Size = Scaler.CreateSize(72, 21);
        if (RTL)
        {
          // In right-to-left layout the clear button lines up with the pad's right edge instead of
          // its left.
          mSignClear.Left = mSign.Right - mSignClear.Width;
        }
        else
        {
          mSignClear.Left = mSign.Left;
        }
        mSignClear.Text = UILogic.GetSurveyText(this.ObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionFreeTextClear);
        mSignClear.Click += new EventHandler(clrBtn_Click);
        mSignClear.FlatStyle = FlatStyle.Flat;
      }
      else
        if (base.LogicQuestion.ShowAsPaintOnImage)
        {
          mSign = new SignatureControl();


          // Must run after mSign exists, because GetQuestionBGPic sets mSign.ShowBorder when no
          // picture is found.
          Bitmap b = GetQuestionBGPic();

          mSign.SetColor(Color.Red);
          if (b != null)
          {
            mSign.SetBGImage(b);
            b.Dispose();
          }
          else
          {
            mSign.SetBGImage(null);
          }

          mSign.Location = Scaler.CreatePoint(5, 2); ;

          // Full width, with 40 scaled units kept below for the clear button row;
          // ReArrangeControls applies the same rule on every layout.
          mSign.Size = new Size(MaxWidth,
            MaxHeight - Scaler.GetFactorY(40));

          mSignClear = new Button();
          mSignClear.Size = Scaler.CreateSize(72, 21);
          if (RTL)
          {
            mSignClear.Left = mSign.Right - mSignClear.Width;
          }
          else
          {
            mSignClear.Left = mSign.Left;
          }
          mSignClear.Text = UILogic.GetSurveyText(this.ObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionFreeTextClear);
          mSignClear.Click += new EventHandler(clrBtn_Click);
          mSignClear.FlatStyle = FlatStyle.Flat;
        }
        else
        {
          mLabelTxtLen = Collector.Create(new Label());

          mTextBox = Collector.Create(new TextBox());
          mTextBox.BorderStyle = BorderStyle.FixedSingle;
          mTextBox.TextChanged += new EventHandler(answerChanged);
          mTextBox.KeyPress += new KeyPressEventHandler(mTextBox_KeyPress);
          mTextBox.GotFocus += new EventHandler(mTextBox_GotFocus);

          mTextBox.Location = new Point(Scaler.GetFactorX(5), Scaler.GetFactorY(2));
          mTextBox.Font = AnswerFont;
          // The default text box height is scaled to the screen.
          mTextBox.Height = Scaler.GetFactorY(mTextBox.Height);


          // Multiline unless SingleLineTextBox; ReArrangeControls sets the actual height.
          if (!mLogicQuestion.SingleLineTextBox)
          {
            mTextBox.Multiline = true;
            mTextBox.ScrollBars = ScrollBars.Vertical;
          }
          if (mLogicQuestion.ShowAsPassword)
          {
            mTextBox.PasswordChar = '*';
          }


          mLabelTxtLen.Font = AnswerFont;
          mLabelTxtLen.Left = mTextBox.Left;
          mLabelTxtLen.Height = Scaler.GetFactorY(16);
        }
    }

    /// <summary>
    /// Returns a bitmap from the first of the question's attachments that is a picture in the
    /// survey's attachment table. Any exception during lookup or loading is swallowed, and with no
    /// bitmap a blank white one is made, as wide as the answer panel's client area and 40 scaled
    /// units shorter than the requested answer size.
    /// </summary>
    private Bitmap GetQuestionBGPic()
    {
      Bitmap b = null;
      try
      {
        if (this.HasAttachments)
        {
          foreach (QuestionAttachment qa in LogicQuestion.QuestionAttachments)
          {
            // FindAttachment gives -1 when the ID is not in the survey's attachment table, and
            // such attachments are skipped.
            int idx = LogicQuestion.Survey.Attachments.FindAttachment(qa.AttachmentID);
            if (idx != -1 && LogicQuestion.Survey.Attachments[idx].Type == eSurveyAttachmentType.Picture)
            {
              string fixedPath = AttachmentMgr.Manager.GetAttachment(LogicQuestion.Survey.Attachments[idx].AttachID, LogicQuestion.Survey);
              b = UILogic.CreateBmp(fixedPath);
              break;
            }
          }
        }
      }
      catch
      {

      }

      if (b == null)
      {
        // With no picture the pad draws a border so the blank area stays visible.
        mSign.ShowBorder = true;

        Size s = AnswerPanel.ClientSize;
        b = new Bitmap(s.Width, QuestionAnswerRequestedSize - Scaler.GetFactorY(40));

        try
        {
          using (Graphics g = Graphics.FromImage(b))
          {
            // The new bitmap is filled white; a drawing failure is ignored and the bitmap is
            // returned as is.
            g.FillRectangle(BrushLib.WhiteBrush, new Rectangle(0, 0, b.Size.Width, b.Size.Height));
          }
        }
        catch { }
      }

      return b;
    }

    /// <summary>
    /// Override: renders the question.
    /// </summary>
    public override void Render()
    {
      InitRender();

      if (this.LogicQuestion.AnswerFromList)
      {
        string s = string.Empty;
        try
        {
          // Any exception reading the saved answer yields an empty string, so no item gets
          // selected.
          s = (!this.CurrSubjectAnswer.IsEmpty() ? this.CurrSubjectAnswer.TextAnswer : string.Empty);
        }
        catch (Exception)
        {
          s = string.Empty;
        }
        if (mLogicQuestion.RenderCombo)
        {
          // The selection is cleared first; matching is by Value, and since the loop does not
          // stop, the last matching item wins when values repeat.
          mCombo.SelectedIndex = -1;
          for (int i = 0; i < Answers.Count; i++)
          {
          }
          for (int i = 0; i < mCombo.Items.Count; i++)
          {
            if (((SimpleDataListItem)mCombo.Items[i]).Value == s)
              mCombo.SelectedIndex = i;
          }
          this.AnswerPanel.Controls.Add(mCombo);
        }
        else
        if (mLogicQuestion.RenderList)
        {
          mList.SelectedIndex = -1;

          for (int i = 0; i < mList.Items.Count; i++)
          {
            if (((SimpleDataListItem)mList.Items[i]).Value == s)
              mList.SelectedIndex = i;
          }
          this.AnswerPanel.Controls.Add(mList);
        }
        else
        if (mLogicQuestion.AutoComplete)
        {
          // The autocomplete box is given the saved value to select.
          mTextBoxAutoComplete.SetSelected(s);
          this.AnswerPanel.Controls.Add(mTextBoxAutoComplete);
          this.AnswerPanel.Controls.Add(mList);
        }
        else
        {
          foreach (WrappingRadioButton r in mRadios)
          {
            // Exactly the radios whose Tag string equals the saved value are checked; all others
            // are unchecked.
            bool b = r.Tag.ToString() == s;
            r.Checked = b;
            this.AnswerPanel.Controls.Add(r);
          }
        }
      }
      else
      {
        if (!base.LogicQuestion.ShowAsSignature && !base.LogicQuestion.ShowAsPaintOnImage)
        {
          // Setting Text raises TextChanged, but answerChanged writes back only when mRendered is
          // set.
          mTextBox.Text = base.CurrSubjectAnswer.TextAnswer;
          AnswerPanel.Controls.Add(mTextBox);

          if (mLogicQuestion.LimitFreeText)
          {
            UpdateLabelTxtLen();
            AnswerPanel.Controls.Add(mLabelTxtLen);
          }
        }
        else//sign
        {
          this.AnswerPanel.Controls.Add(mSign);
          this.AnswerPanel.Controls.Add(mSignClear);

          // A non-empty saved answer is parsed back into stroke point arrays; an empty one leaves
          // the pad blank.
          if (base.CurrSubjectAnswer.TextAnswer != null && base.CurrSubjectAnswer.TextAnswer != string.Empty)
          {
            List<Point[]> lines = SignatureControl.GetStringAsPointList(base.CurrSubjectAnswer.TextAnswer);
            this.mSign.Lines = lines;
          }
        }
      }

      DoRelayout(null);
    }

    protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
    {
      return ReArrangeControls();
    }

    /// <summary>
    /// Returns the bottom y of the last placed control, used as the answer area height. It stays -1
    /// in radio mode with no items, since the loop never runs.
    /// </summary>
    private int ReArrangeControls()
    {
      int ret = -1;
      int y = 0;
      int offset = Scaler.GetFactorY(5);
      if (this.LogicQuestion.AnswerFromList)
      {
        InputPanelDI.Visible = false;
        if (mLogicQuestion.RenderCombo)
        {
          // Combo bottom plus a 5-unit scaled gap.
          ret = y = mCombo.Bottom + offset;
          mCombo.Width = MaxWidth;
        }else
          if (mLogicQuestion.RenderList)
        {
          // The list fills the requested answer height less the 5-unit gap.
          int height = QuestionAnswerRequestedSize - offset;

          mList.Width = MaxWidth - Scaler.GetFactorX(5);
          mList.Height = height;
          y = ret = mList.Bottom;
        }
          else
            if (mLogicQuestion.AutoComplete)
        {
          // For example, a requested height of 200 with a 24-pixel text box gives a list 200 - 1 -
          // 24 - 1 = 174 high, placed 1 pixel below the box.
          int height = QuestionAnswerRequestedSizeWithSIP - 1;

          mTextBoxAutoComplete.Top = y;
          mTextBoxAutoComplete.Width = MaxWidth;

          mList.Top = mTextBoxAutoComplete.Bottom + 1;
          mList.Width = MaxWidth;
          mList.Height = height - mTextBoxAutoComplete.Height - 1;
          y = ret = mList.Bottom;
        }
        else//radios
        {
          foreach (WrappingRadioButton r in mRadios)
          {
            r.Top = y;
            // Minimum and maximum width are both MaxWidth with height 0, leaving height
            // unconstrained so AutoSize can grow it.
            r.MinimumSize = r.MaximumSize = new System.Drawing.Size(MaxWidth, 0);
            // Each radio is stacked below the previous one with a 5-unit scaled gap.
            y += r.Height + Scaler.GetFactorY(5);
            ret = r.Bottom + Scaler.GetFactorY(5);
          }
        }
      }
      else
        if (base.LogicQuestion.ShowAsSignature || base.LogicQuestion.ShowAsPaintOnImage)
      {
        InputPanelDI.Visible = false;
        if (base.LogicQuestion.ShowAsPaintOnImage)
        {//scale its size
          // The paint area is resized on every layout to the current width and requested height.
          mSign.Size = new System.Drawing.Size(this.MaxWidth, this.QuestionAnswerRequestedSize - Scaler.GetFactorY(40));
        }
        mSignClear.Top = (mSign.Bottom + Scaler.GetFactorY(2));
        ret = mSignClear.Bottom + offset;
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
            // Example at scale factor 1 with a requested size of 200 and LimitFreeText on: 200 - 2
            // = 198, then minus 6 + 16 for the label row gives 176.
            int height = QuestionAnswerRequestedSizeWithSIP - Scaler.GetFactorY(2);
            if (mLogicQuestion.LimitFreeText)
            {
              //extra space for label
              height -= Scaler.GetFactorY(6) + Scaler.GetFactorY(16);
            }
            mTextBox.Height = height; ;
          }
        }
        ret = y = mTextBox.Bottom;

        if (mLogicQuestion.LimitFreeText)
        {
          mLabelTxtLen.Width = MaxWidth;
          mLabelTxtLen.Top = mTextBox.Bottom + Scaler.GetFactorY(6);
          ret = y = mLabelTxtLen.Bottom;
        }
      }

      // After layout the input panel stays on only for the autocomplete list form; Enter turns it
      // back on for the text box.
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

    #region List imp

    /// <summary>
    /// An Idx of -1 leaves the reset, empty answer in place; listeners are still notified through
    /// OnAnswered.
    /// </summary>
    private void mTextBoxAutoComplete_IndexChanged(object sender, AutoCompleteTextBox.AutoCompleteEventArgs inArgs)
    {
      if (this.mRendered)
      {
        this.ResetSubjectAnswer();
        if (inArgs.Idx != -1)
        {
          base.CurrSubjectAnswer.TextAnswer = inArgs.Item.TextID;
          base.CurrSubjectAnswer.AdditionalText = inArgs.Item.Text;
        }
        this.ErrorMsg = string.Empty;
        this.OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
      }
     }

    /// <summary>
    /// The selected item's Value becomes the answer and its Display becomes AdditionalText; no
    /// selection leaves the answer reset.
    /// </summary>
    private void answerChanged_list(object sender, EventArgs e)
    {
      if (this.mRendered)
      {
        this.ResetSubjectAnswer();
        if (mList.SelectedIndex != -1)
        {
          base.CurrSubjectAnswer.TextAnswer = ((SimpleDataListItem)mList.SelectedItem).Value;
          base.CurrSubjectAnswer.AdditionalText = ((SimpleDataListItem)mList.SelectedItem).Display;
        }
        this.ErrorMsg = string.Empty;
        this.OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
      }
    }

    /// <summary>
    /// Same as the list handler, except AdditionalText comes from the combo's Text.
    /// </summary>
    private void answerChanged_combo(object sender, EventArgs e)
    {
      if (this.mRendered)
      {
        this.ResetSubjectAnswer();
        if (mCombo.SelectedIndex != -1)
        {
          base.CurrSubjectAnswer.TextAnswer = ((SimpleDataListItem)mCombo.SelectedItem).Value;
          base.CurrSubjectAnswer.AdditionalText = mCombo.Text;
        }
        this.ErrorMsg = string.Empty;
        this.OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
      }
    }

    private void answerChanged_Radio(object sender, EventArgs e)
    {
      // Also ignored while a message box is showing or the question is detaching. Only the sending
      // radio is stored, and only if it ended checked; otherwise the answer stays reset.
      if (mRendered && !MsgBox.IsShowing && !Detaching)
      {
        this.ResetSubjectAnswer();
        foreach (RadioButton r in mRadios)
        {
          if (sender.Equals(r) && r.Checked)
          {
            base.CurrSubjectAnswer.TextAnswer = ((WrappingRadioButton)r).Tag.ToString();
            base.CurrSubjectAnswer.AdditionalText = r.Text;
          }
        }
        this.ErrorMsg = string.Empty;
        this.OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
      }

    }

    private void mTimer_Tick(object sender, System.EventArgs e)
    {
      // Disabled first so each start of the timer moves focus only once.
      mTimer.Enabled = false;
      if (mLogicQuestion.AutoComplete)
      {
        mTextBoxAutoComplete.Focus();
      }
    }
    #endregion

    /// <summary>
    /// Override - updates the DataPresentation Answer structure.
    /// </summary>
    public override void AnswerChanged()
    {
      // Signature and paint forms serialize the pad's strokes into the text answer; the text form
      // re-runs the text handler to copy the box content.
      base.AnswerChanged();
      if (!base.LogicQuestion.AnswerFromList)
      {
        if (base.LogicQuestion.ShowAsSignature || base.LogicQuestion.ShowAsPaintOnImage)
        {
          base.CurrSubjectAnswer.TextAnswer = SignatureControl.GetLinesAsString(mSign.Lines);
          if (mSign.HasSigniture)
          {
          }
        }
        else
          answerChanged(mTextBox, EventArgs.Empty);
      }
    }

    private int TextLen
    {
      get
      {
        // Text length less two, floored at zero; for example "ab" gives 0 and "abcde" gives 3.
        return (Math.Max(0, mTextBox.Text.Length - 2));
      }
    }


    private void answerChanged(object sender, EventArgs e)
    {
      if (mRendered)
      {
        // The letters-left label is refreshed before the text is stored as the answer.
        UpdateLabelTxtLen();
        base.CurrSubjectAnswer.TextAnswer = mTextBox.Text.Substring(0, mTextBox.Text.Length);
        this.ErrorMsg = string.Empty;
      }
    }

    private void UpdateLabelTxtLen()
    {
      mLabelTxtLen.Text = UILogic.GetSurveyText(this.ObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionFreeTextLettersLeft);
      // For example a limit of 100 with 30 characters reads the prefix plus "70"; text longer than
      // the limit gives a negative number.
      mLabelTxtLen.Text = mLabelTxtLen.Text + (mLogicQuestion.FreeTextLimit - mTextBox.Text.Length).ToString();
    }

    /// <summary>
    /// Override: updates the error message text that explains why a question is considered to be incorrectly answered.
    /// </summary>
    protected override void UpdateErrorMsgNew()
    {
      // Unanswered questions get the not-answered text; answered but invalid ones get the too-long
      // text formatted with the limit.
      if (!base.WasAnsweredCorrectly)
      {
        if (!this.WasAnswered)
        {
          ErrorMsg = UILogic.GetSurveyText(ObneVan, Logic.eUIPartsSubType.QuestionsErrMsgNotAnswered);
        }
        else
        {
          string txt = UILogic.GetSurveyText(ObneVan, Logic.eUIPartsSubType.QuestionFreeTextToLong);
          try
          {
            ErrorMsg = string.Format(txt, mLogicQuestion.FreeTextLimit);
          }
          catch
          {
            // When the survey text fails to format with the limit, the built-in resource string is
            // used instead.
            ErrorMsg = string.Format(Resources.ResMgr.GetString(eQuestionStrings.QuestionFreeTextToLong), mLogicQuestion.FreeTextLimit);
          }
        }
      }
    }

    /// <summary>
    /// Override: See parent for more details
    /// </summary>
    /// <param name="inFromRender"></param>
    public override void Enter(bool inFromRender)
    {
      // mNotUser marks focus changes made here, so mTextBox_GotFocus does not set mDoRegFocus for
      // them; FocusedControl stays null until the user focuses the box.
      mNotUser = true;
      mDoRegFocus = false;
      if (!base.LogicQuestion.AnswerFromList && !base.LogicQuestion.ShowAsSignature && !base.LogicQuestion.ShowAsPaintOnImage && mRendered)
      {
        if (!inFromRender)
        {
          this.mTextBox.Focus();
        }
        SetSIP(true);
        // Moves the caret to the end of the existing text.
        mTextBox.Select(mTextBox.Text.Length, mTextBox.Text.Length);
      }
      mNotUser = false;
    }

    protected override bool SpecificWasAnsweredCorrectly
    {
      get
      {
        bool b = false;
        // Signature and paint-on-image count as correct when answered and the pad holds strokes,
        // or when no pad exists; an exception counts as correct.
        if (base.LogicQuestion.ShowAsSignature)
        {
          try
          {
            b = base.WasAnswered && (mSign == null || mSign.HasSigniture);
          }
          catch
          {
            b = true;
          }
        }
        else if (base.LogicQuestion.ShowAsPaintOnImage)
        {
          try
          {
            b = base.WasAnswered && (mSign == null || mSign.HasSigniture);
          }
          catch
          {
            b = true;
          }
        }
        else
          if (base.LogicQuestion.AnswerFromList)
        {
          // A missing or empty data list counts as correct, since nothing could be chosen.
          b = (mSimpleDataList == null || mSimpleDataList.Items.Length == 0 || !string.IsNullOrEmpty(base.CurrSubjectAnswer.TextAnswer));
        }
        else
        {
          // For example, with a limit of 10 an 11-character answer fails, while 10 characters
          // passes.
          b = base.WasAnswered && (!mLogicQuestion.LimitFreeText || !(base.CurrSubjectAnswer.TextAnswer.Length > mLogicQuestion.FreeTextLimit));
        }
        return b;
      }
    }

    private void mTimerTextChange_Tick(object sender, EventArgs e)
    {
      // The handler is re-run only when the box text differs from the stored answer.
      if (mTextBox.Text.Substring(0, mTextBox.Text.Length) != base.CurrSubjectAnswer.TextAnswer)
      {
        answerChanged(mTextBox, EventArgs.Empty);
      }
    }

    private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (mLogicQuestion.LimitFreeText)
      {
        // At or past the limit, letters, digits, punctuation and whitespace, including Enter, are
        // swallowed; other control characters such as backspace still pass.
        if (mTextBox.Text.Length >= mLogicQuestion.FreeTextLimit)
        {
          // Symbols that char.IsPunctuation does not count, such as + $ < > = ^ ` | ~, are caught
          // by this list.
          string specialOK = "~!@#$%^&*()_+|`-=\\<>?/;:'\"{}[]";
          if (char.IsPunctuation(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar))
          {
            e.Handled = true;
          }
          else
          {
            if (specialOK.IndexOf(e.KeyChar) != -1)
            {
              e.Handled = true;
            }
          }
        }
      }
    }

    bool mNotUser = false;
    bool mDoRegFocus = false;
    private void mTextBox_GotFocus(object sender, EventArgs e)
    {
      // Only a focus not caused by Enter marks the box as user-focused for FocusedControl.
      if (!mNotUser)
      {
        mDoRegFocus = true;
      }
      // Any focus on a text box shows the input panel.
      InputPanelDI.Visible = true;
    }

    private void clrBtn_Click(object sender, EventArgs e)
    {
      // Clears both the stored answer and the pad's strokes.
      base.CurrSubjectAnswer.TextAnswer = string.Empty;
      this.mSign.Clear();
    }

    /// <summary>
    /// Override: disallows the focused control to be null
    /// </summary>
    public override bool ShouldFocus()
    {
      // Always true, so this question always takes part in focus handling.
      return true;
    }

    /// <summary>
    /// Override: focused control if any
    /// </summary>
    public override Control FocusedControl
    {
      get
      {
        // Until the user has focused the text box, no control is reported as focused.
        if (!mDoRegFocus)
        {
          return null;
        }
        return base.FocusedControl;
      }
    }

  }
}

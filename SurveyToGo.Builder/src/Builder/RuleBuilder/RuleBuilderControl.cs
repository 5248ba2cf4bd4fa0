/*
 * Lets the user build a rule that refers to another question in the same survey. Init fills the
 * drop-down with a placeholder and the eligible questions. Picking one sets up the rule selector
 * and answer control, and Rule joins their values into a formatted string. RuleReadyChanged
 * reports whether a real question is chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.Logic;

namespace SurveyToGo.Builder.RuleBuilder
{
public class RuleBuilderControl : System.Windows.Forms.UserControl
{
	protected Survey mSurvey;
	protected Question mQuestion;
	private System.Windows.Forms.ComboBox comboQuestions;
	private AnswerExpectedControl answerExpectedControl1;
	private System.Windows.Forms.Label lblLeader;
	private RulesSelector rulesSelector1;

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

    public delegate void RuleReadyEventHandle(bool inReady);
    public event RuleReadyEventHandle RuleReadyChanged;
    protected void OnRuleReadyChanged()
    {
        if (RuleReadyChanged != null)
        {
            // Ready means a real question is picked, since index 0 is always the placeholder
            // entry.
            RuleReadyChanged(comboQuestions.SelectedIndex > 0);
        }
    }

	public RuleBuilderControl() 
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
	}

	public string Rule
	{
		get
		{
			// Valid only after a question is chosen: index 0 holds a plain string, so this cast
			// needs SelectedIndex above 0.
			Question q = ((QuestionItem)comboQuestions.SelectedItem).Question;
			// The first format slot gets a one-based number, so a question with mIdx 2 is written
			// as 3.
			return string.Format(rulesSelector1.SelectedRuleFormat, q.mIdx + 1, answerExpectedControl1.Answer);
		}
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	public void Init(Question inQuestion)
	{
		mQuestion = inQuestion;
		InitComboQuestions();
		InitComboRules();
        OnRuleReadyChanged();
	}

	protected void InitComboQuestions()
    {
		comboQuestions.Items.Clear();
		comboQuestions.Items.Add("[pick a question]");

		foreach(Question q in mQuestion.Survey.Questions)
		{
			// Leaves out the question being edited and Verify questions, so neither can be the
			// rule's subject.
			if(!q.Equals(mQuestion) && q.QuestionType != eQuestionType.Verify)
			{
				comboQuestions.Items.Add(new QuestionItem(q));
			}
		}
		// Starting at the placeholder keeps the rule not ready until the user picks a question.
		comboQuestions.SelectedIndex = 0;
	}

	protected void InitComboRules()
	{
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
            this.comboQuestions = new System.Windows.Forms.ComboBox();
            this.lblLeader = new System.Windows.Forms.Label();
            this.answerExpectedControl1 = new SurveyToGo.Builder.RuleBuilder.AnswerExpectedControl();
            this.rulesSelector1 = new SurveyToGo.Builder.RuleBuilder.RulesSelector();
            this.SuspendLayout();

            // 
            // comboQuestions
            // 
            this.comboQuestions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboQuestions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboQuestions.Location = new System.Drawing.Point(152, 14);
            this.comboQuestions.Name = "comboQuestions";
            this.comboQuestions.Size = new System.Drawing.Size(200, 21);
            this.comboQuestions.TabIndex = 8;
            this.comboQuestions.SelectedIndexChanged += new System.EventHandler(this.comboQuestions_SelectedIndexChanged);

            // 
            // lblLeader
            // 
            this.lblLeader.AutoSize = true;
            this.lblLeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLeader.Location = new System.Drawing.Point(8, 16);
            this.lblLeader.Name = "lblLeader";
            this.lblLeader.Size = new System.Drawing.Size(140, 13);
            this.lblLeader.TabIndex = 11;
            this.lblLeader.Text = "The answer to question";

            // 
            // answerExpectedControl1
            // 
            this.answerExpectedControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                            | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.answerExpectedControl1.Location = new System.Drawing.Point(8, 80);
            this.answerExpectedControl1.Name = "answerExpectedControl1";
            this.answerExpectedControl1.Size = new System.Drawing.Size(240, 64);
            this.answerExpectedControl1.TabIndex = 9;
            this.answerExpectedControl1.Visible = false;

            // 
            // rulesSelector1
            // 
            this.rulesSelector1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rulesSelector1.Location = new System.Drawing.Point(8, 48);
            this.rulesSelector1.Name = "rulesSelector1";
            this.rulesSelector1.Size = new System.Drawing.Size(344, 21);
            this.rulesSelector1.TabIndex = 10;
            this.rulesSelector1.Toggeled += new SurveyToGo.Builder.RuleBuilder.RulesSelector.ToggleEventHandler(this.rulesSelector1_Toggeled);

            // 
            // RuleBuilderControl
            // 
            this.Controls.Add(this.rulesSelector1);
            this.Controls.Add(this.answerExpectedControl1);
            this.Controls.Add(this.comboQuestions);
            this.Controls.Add(this.lblLeader);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "RuleBuilderControl";
            this.Size = new System.Drawing.Size(360, 160);
            this.ResumeLayout(false);
            this.PerformLayout();
            
	}
	#endregion

	private void comboQuestions_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if(comboQuestions.SelectedIndex == 0)
        { 
            answerExpectedControl1.Visible = false;
            rulesSelector1.Visible = false;
        }
		else
		{
			rulesSelector1.Visible = true;
			rulesSelector1.Init(((QuestionItem)comboQuestions.SelectedItem).Question);
			// The answer control is set up but stays hidden until the rule selector's toggle asks
			// for it.
			answerExpectedControl1.Init(((QuestionItem)comboQuestions.SelectedItem).Question);
		}
        OnRuleReadyChanged();
	}

	private void rulesSelector1_Toggeled(bool inShowAnswerExpected)
	{
		answerExpectedControl1.Visible = inShowAnswerExpected;
	}
}
}

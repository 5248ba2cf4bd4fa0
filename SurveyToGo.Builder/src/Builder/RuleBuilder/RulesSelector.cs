/*
 * Builds a rule condition picker for one question: Init fills a rule list according to the
 * question's type, and SelectedRuleFormat returns the chosen rule's condition format. Changing the
 * rule raises Toggeled and shows the topic list only for topic-specific rules. Init must run
 * before SelectedRuleFormat is read, because the property uses mQuestion and the current
 * selections.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.RuleBuilder
{
	public class RulesSelector : UserControl
	{
		protected Question mQuestion;
		private System.Windows.Forms.ComboBox comboRules;
		private System.Windows.Forms.Label lblAs;
		private System.Windows.Forms.ComboBox comboTopics;

		public delegate void ToggleEventHandler(bool inShowAnswerExpected);
		public event ToggleEventHandler Toggeled;
		/// <summary>
		/// Init always adds the two skip rules first, at indexes 0 and 1, so any index above 1 is a
		/// rule that compares against a value.
		/// </summary>
		protected void OnToggeled()
		{
			// if expects answer, means we have answer value
			if (Toggeled != null)
				Toggeled((comboRules.SelectedIndex > 1));
		}

		/// <summary>
		/// For question types that have topics, the rule's {0} and {1} are written back as literal
		/// placeholders for a later formatting step, and {2} becomes the selected topic's one-based
		/// index. For example, "ContainsSpecificRate({0}, {1}, {2})" with a topic Index of 2 gives
		/// "ContainsSpecificRate({0}, {1}, 3)". Rules with no {2} ignore the index. These types
		/// need a selected topic, since a null SelectedItem would fail on .Answer.
		/// </summary>
		public string SelectedRuleFormat
		{
			get
			{
				RuleItem item = (RuleItem)comboRules.SelectedItem;
				if (mQuestion.QuestionType == eQuestionType.eqtMatrix ||
					mQuestion.QuestionType == eQuestionType.eqtRating ||
					mQuestion.QuestionType == eQuestionType.eqtMultiNumeric ||
					mQuestion.QuestionType == eQuestionType.ImageMatrix ||
					mQuestion.QuestionType == eQuestionType.DateTimeMatrix ||
					mQuestion.QuestionType == eQuestionType.eqtMultiText ||
					mQuestion.QuestionType == eQuestionType.UnipageNumber		)
				{
					IAnswer item2 = ((AnswerItem)comboTopics.SelectedItem).Answer;
					return String.Format(item.RuleFormat, "{0}", "{1}", item2.Index + 1);
				}
				else
					return item.RuleFormat;
			}
		}

		private System.ComponentModel.IContainer components = null;

		public RulesSelector()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.comboRules = new System.Windows.Forms.ComboBox();
			this.lblAs = new System.Windows.Forms.Label();
			this.comboTopics = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboRules
			// 
			this.comboRules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRules.Location = new System.Drawing.Point(0, 0);
			this.comboRules.Name = "comboRules";
			this.comboRules.Size = new System.Drawing.Size(144, 21);
			this.comboRules.TabIndex = 8;
			this.comboRules.SelectedIndexChanged += new System.EventHandler(this.comboRules_SelectedIndexChanged);
			// 
			// lblAs
			// 
			this.lblAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAs.AutoSize = true;
			this.lblAs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAs.Location = new System.Drawing.Point(296, 2);
			this.lblAs.Name = "lblAs";
			this.lblAs.Size = new System.Drawing.Size(18, 13);
			this.lblAs.TabIndex = 9;
			this.lblAs.Text = "as";
			this.lblAs.Visible = false;
			// 
			// comboTopics
			// 
			this.comboTopics.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboTopics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTopics.Location = new System.Drawing.Point(152, 0);
			this.comboTopics.Name = "comboTopics";
			this.comboTopics.Size = new System.Drawing.Size(136, 21);
			this.comboTopics.TabIndex = 8;
			this.comboTopics.Visible = false;
			// 
			// RulesSelector
			// 
			this.Controls.Add(this.lblAs);
			this.Controls.Add(this.comboRules);
			this.Controls.Add(this.comboTopics);
			this.Name = "RulesSelector";
			this.Size = new System.Drawing.Size(320, 21);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Both the question and the rule list are replaced on every call, so the control can be
		/// reused for another question. A type not listed in the switch leaves the list empty.
		/// </summary>
		public void Init(Question inQuestion)
		{
			mQuestion = inQuestion;

			comboRules.Items.Clear();
			comboRules.Text = String.Empty;

			switch (mQuestion.QuestionType)
			{
				case eQuestionType.eqtNumeric:
				case eQuestionType.NumericDecimal:
				case eQuestionType.eqtDateTime:
					InitSkipped();
					InitNumericEqualsRules();
					break;

				case eQuestionType.eqtFreeText:
				case eQuestionType.Text:
				case eQuestionType.eqtMultimedia:
					InitSkipped();
					InitStringEqualsRules();
					InitFreeTextRules();
					break;

				case eQuestionType.eqtNoQuestion:
					InitSkipped();
					InitStringEqualsRules();
					break;

				case eQuestionType.eqtAmerican:
				case eQuestionType.eqtMultiSelect:
				case eQuestionType.eqtMassiveMultiSelect:
					InitSkipped();
					InitNumericEqualsRules();
					InitMSelectRules();
					break;

				case eQuestionType.eqtMatrix:
				case eQuestionType.eqtRating:
				case eQuestionType.eqtMultiNumeric:
				case eQuestionType.ImageMatrix:
				case eQuestionType.DateTimeMatrix:
					InitSkipped();
					InitMatrixRules();
					InitTopics();
					break;

				case eQuestionType.eqtMultiText:
					InitSkipped();
					InitStringEqualsRules();
					InitFreeTextRules();
					InitTopics();
					break;

				case eQuestionType.UnipageNumber:
					InitSkipped();
					InitNumericEqualsRules();
					InitTopics();
					break;
			}

			// Selecting the first rule raises SelectedIndexChanged, which sends the first Toggeled
			// event and sets the topic controls' visibility.
			if (comboRules.Items.Count > 0)
				comboRules.SelectedIndex = 0;
		}

		protected void InitSkipped()
		{
			comboRules.Items.Add(new RuleItem("Was skipped", "NotAnswered({0})"));
			comboRules.Items.Add(new RuleItem("Was not skipped", "Answered({0})"));
		}

		protected void InitStringEqualsRules()
		{
			// The string rules wrap {1} in quotes, while the numeric rules below leave it
			// unquoted.
			comboRules.Items.Add(new RuleItem("Was:", "Equals({0}, \"{1}\")"));
			comboRules.Items.Add(new RuleItem("Was not:", "!Equals({0}, \"{1}\")"));
		}

		protected void InitNumericEqualsRules()
		{
			comboRules.Items.Add(new RuleItem("Was:", "Equals({0}, {1})"));
			comboRules.Items.Add(new RuleItem("Was not:", "!Equals({0}, {1})"));
		}

		protected void InitFreeTextRules()
		{
			comboRules.Items.Add(new RuleItem("Contained the text:", "Contains({0}, \"{1}\")"));
			comboRules.Items.Add(new RuleItem("Not contained the text:", "NotContains({0}, \"{1}\")"));
		}

		protected void InitMSelectRules()
		{
			comboRules.Items.Add(new RuleItem("Contained the answer:", "Contains({0}, {1})"));
			comboRules.Items.Add(new RuleItem("Not contained the answer:", "NotContains({0}, {1})"));
		}

		protected void InitMatrixRules()
		{
			comboRules.Items.Add(new RuleItem("Contained the rate:", "Contains({0}, {1})"));
			comboRules.Items.Add(new RuleItem("Not contained the rate:", "NotContains({0}, {1})"));
			// These two rules take a third placeholder, {2}, which SelectedRuleFormat fills with
			// the topic index. Their texts contain "topic", which makes the topic list visible.
			comboRules.Items.Add(new RuleItem("Rated topic", "ContainsSpecificRate({0}, {1}, {2})"));
			comboRules.Items.Add(new RuleItem("Not rated topic", "NotContainsSpecificRate({0}, {1}, {2})"));
		}

		protected void InitTopics()
		{
			comboTopics.Items.Clear();
			// Only active topics are listed.
			foreach (Topic topic in mQuestion.Topics)
			{
				if (topic.IsActive)
					comboTopics.Items.Add(new AnswerItem(topic));
			}

			// Setting SelectedIndex to 0 throws when no topic is active, and the empty catch
			// leaves the list with nothing selected.
			try
			{
				comboTopics.SelectedIndex = 0;
			}
			catch
			{
			}
		}

		private void comboRules_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnToggeled();
			// The check is case-sensitive and matches the lowercase "topic" in the display text,
			// so only "Rated topic" and "Not rated topic" show the label and the topic list.
			lblAs.Visible = comboRules.SelectedItem.ToString().IndexOf("topic") > -1;
			comboTopics.Visible = comboRules.SelectedItem.ToString().IndexOf("topic") > -1;
		}
	}
}

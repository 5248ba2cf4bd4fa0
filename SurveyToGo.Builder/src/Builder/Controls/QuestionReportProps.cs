/*
 * Edits one question's report and review settings in a WinForms panel, working on a loaded
 * question until it is told to save. SetQuestion comes first: it keeps a reference to the
 * question, fills the text boxes, check boxes and color picker from it, and gives the property
 * grid a ReportInfo snapshot of the question's flags, so grid edits do not touch the question.
 * SaveValues later compares every control and the snapshot against the question. If anything
 * differs, it writes all of them back and then tells the engine that the question's data changed.
 * The current question and its snapshot are the state these calls share. ClearQuestion drops only
 * the question, so SaveValues does nothing until the next SetQuestion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using System.ComponentModel;
using SurveyToGo.SurveyModel;


namespace SurveyToGo.Builder.Controls
{
    /// <summary>
    /// Panel for one question's report and review settings. Plain fields are edited in text boxes,
    /// check boxes and a color picker, and the remaining flags are edited in a property grid
    /// through ReportInfo.
    /// </summary>
    public class QuestionReportProps : UserControl
    {
        /// <summary>
        /// Editable copy of a question's report flags, shown in the property grid. Each public
        /// property becomes a row, grouped by its Category. Every flag has to appear in the
        /// constructor, in SetQuestion and in IsDirty. If one is left out of SetQuestion, edits to
        /// it are lost. If one is left out of IsDirty, changing only that flag does not trigger a
        /// save.
        /// </summary>
        public class ReportInfo
        {
            /// <summary>
            /// Each field holds one flag as the grid shows and edits it, paired with one Question
            /// property. Several fields use names that differ from their question property, so the
            /// constructor, ReportInfo.SetQuestion and IsDirty are where that pairing is spelled
            /// out.
            /// </summary>
            private bool mDoNotShowInVisit;
            private bool mDoNotShowInDistrib;
            private bool mDoNotShowInQuestionScores;
            private bool mDoNotShowInAllQuestions;
            private bool mDoNotIncludeInAllQuestionsComments;

            private bool mDoNotShowInPerformance;
            private bool mDoNotReportComments;
            private bool mDoNotReportOtherSpec;
            private bool mDoNotSmoothInDistrib;
            private bool mDoNotBreakInToRangesInDistrib;
            private bool mDistribSortByDefault;
            private bool mDistribAlwaysIncludeAnswersWithLowPercent;
            private bool mDistribIncludeAnswersNotFromTopSelected;
            private bool mVisitBreakLine;
            private bool mIsVisitInfo;
            private bool mUnMergeAnswers;
            private bool mDistribHideAmountAnsweredCol;
            private bool mDistribHideAverageInNumeric;
            private bool mDistribHideStdInNumeric;
            private bool mDistribHideMedianInNumeric;
            /// <summary>
            /// Spelled the same as the Question property it copies.
            /// </summary>
            private bool mDistribIngoreFlippTable;
            private bool mDistribNumericAsAmerican;
            private bool mDistribShowDoNotReportAnswersAsOthers;
            private bool mDistribHidePctAnsweredCol;
            private bool mDistribHidePctAnswersCol;
            private bool mDistribHideTotalCol;
            private bool mDistribHideTotalRow;
            private bool mDistribHideAvgCol;
            private bool mHideText;
            private bool mHideNumber;

            /// <summary>
            /// Copies the current flag values out of the question.
            /// </summary>
            public ReportInfo(Question inQuestion)
            {
                // All thirty fields are filled here, so IsDirty starts out false when compared
                // against the same, unchanged question. A null question throws
                // NullReferenceException on this first read. QuestionReportProps.SetQuestion
                // builds a snapshot only after its own null check.
                mDoNotShowInDistrib = inQuestion.DoNotIncludeAsDistrib;
                mDoNotShowInVisit = inQuestion.DoNotIncludeAsVisit;
                mDoNotShowInPerformance = inQuestion.DoNotIncludeAsPerformance;
                mDoNotReportComments = inQuestion.DoNoReportComments;
                mDoNotReportOtherSpec = inQuestion.DoNotReportOtherSpec;
                mDoNotSmoothInDistrib = inQuestion.DoNotSmoothDistrib;
                mDoNotBreakInToRangesInDistrib = inQuestion.DoNotBreakToRangesDistrib;
                mDistribSortByDefault = inQuestion.DistribSortByDefault;
                mDistribAlwaysIncludeAnswersWithLowPercent = inQuestion.DistribAlwaysIncludeAnswersWithLowPercent;
                mDistribIncludeAnswersNotFromTopSelected = inQuestion.DistribIncludeAnswersNotFromTopSelected;
                mVisitBreakLine = inQuestion.ReportAsLongText;
                mIsVisitInfo = inQuestion.ShowAsVisitInfo;
                mUnMergeAnswers = inQuestion.ReportUnMergeAnswers;
                mDoNotShowInQuestionScores = inQuestion.DoNotIncludeInQuestionScores;
                mDoNotShowInAllQuestions = inQuestion.DoNotIncludeInAllQuestions;
                mDoNotIncludeInAllQuestionsComments = inQuestion.DoNotIncludeInAllQuestionsComments;
                mDistribHideAmountAnsweredCol = inQuestion.DistribHideAmountAnsweredCol;
                mDistribHideAverageInNumeric = inQuestion.DistribHideAverageInNumeric;
                mDistribHideStdInNumeric = inQuestion.DistribHideStdInNumeric;
                mDistribHideMedianInNumeric = inQuestion.DistribHideMedianInNumeric;
                mDistribIngoreFlippTable = inQuestion.DistribIngoreFlippTable;
                mDistribNumericAsAmerican = inQuestion.DistribNumericAsAmerican;
                mDistribShowDoNotReportAnswersAsOthers = inQuestion.DistribShowDoNotReportAnswersAsOthers;
                mDistribHidePctAnsweredCol = inQuestion.DistribHidePctAnsweredCol;
                mDistribHidePctAnswersCol = inQuestion.DistribHidePctAnswersCol;
                mDistribHideTotalCol = inQuestion.DistribHideTotalCol;
                mDistribHideTotalRow = inQuestion.DistribHideTotalRow;
                mDistribHideAvgCol = inQuestion.DistribHideAvgCol;
                mHideText = inQuestion.HideText;
                mHideNumber = inQuestion.HideNumber;

            }

            /// <summary>
            /// Writes all flags onto the question, whether or not they changed.
            /// </summary>
            public void SetQuestion(Question ioQuestion)
            {
                // The snapshot was taken when the question was loaded. If other code changed one
                // of these flags on the question since then, this call overwrites it with the
                // snapshot's value, and IsDirty reports that difference, so SaveValues does make
                // this call.
                ioQuestion.DoNotIncludeAsDistrib = mDoNotShowInDistrib;
                ioQuestion.DoNotIncludeAsVisit = mDoNotShowInVisit;
                ioQuestion.DoNotIncludeAsPerformance = mDoNotShowInPerformance;
                ioQuestion.DoNoReportComments = mDoNotReportComments;
                ioQuestion.DoNotReportOtherSpec = mDoNotReportOtherSpec;
                ioQuestion.DoNotSmoothDistrib = mDoNotSmoothInDistrib;
                ioQuestion.DoNotBreakToRangesDistrib = mDoNotBreakInToRangesInDistrib;
                ioQuestion.DistribSortByDefault = mDistribSortByDefault;
                ioQuestion.DistribAlwaysIncludeAnswersWithLowPercent = mDistribAlwaysIncludeAnswersWithLowPercent;
                ioQuestion.DistribIncludeAnswersNotFromTopSelected = mDistribIncludeAnswersNotFromTopSelected;
                ioQuestion.ReportAsLongText = mVisitBreakLine;
                ioQuestion.ReportUnMergeAnswers = mUnMergeAnswers;
                ioQuestion.ShowAsVisitInfo = mIsVisitInfo;
                ioQuestion.DoNotIncludeInQuestionScores = mDoNotShowInQuestionScores;
                ioQuestion.DoNotIncludeInAllQuestions = mDoNotShowInAllQuestions;
                ioQuestion.DoNotIncludeInAllQuestionsComments = mDoNotIncludeInAllQuestionsComments;
                ioQuestion.DistribHideAmountAnsweredCol = mDistribHideAmountAnsweredCol;
                ioQuestion.DistribHidePctAnsweredCol = mDistribHidePctAnsweredCol;
                ioQuestion.DistribHidePctAnswersCol = mDistribHidePctAnswersCol;
                ioQuestion.DistribHideTotalCol = mDistribHideTotalCol;
                ioQuestion.DistribHideTotalRow = mDistribHideTotalRow;
                ioQuestion.DistribHideAvgCol = mDistribHideAvgCol;

                ioQuestion.DistribHideAverageInNumeric = mDistribHideAverageInNumeric;
                ioQuestion.DistribHideStdInNumeric = mDistribHideStdInNumeric;
                ioQuestion.DistribHideMedianInNumeric = mDistribHideMedianInNumeric;
                ioQuestion.DistribIngoreFlippTable = mDistribIngoreFlippTable;
                ioQuestion.DistribNumericAsAmerican = mDistribNumericAsAmerican;
                ioQuestion.DistribShowDoNotReportAnswersAsOthers = mDistribShowDoNotReportAnswersAsOthers;

                ioQuestion.HideText = mHideText;
                ioQuestion.HideNumber = mHideNumber;
                
            }

            /// <summary>
            /// True when any flag differs from the question's current value.
            /// </summary>
            [Browsable(false)]
            public bool IsDirty(Question inQuestion)
            {
                // The || chain stops at the first pair that differs. For example, if only
                // HideNumber was toggled in the grid, every earlier comparison is false and the
                // last one makes the result true. Each field is compared with the same question
                // property the constructor read it from.
                return mDoNotShowInDistrib != inQuestion.DoNotIncludeAsDistrib ||
                mDoNotShowInVisit != inQuestion.DoNotIncludeAsVisit ||
                mDoNotShowInPerformance != inQuestion.DoNotIncludeAsPerformance ||
                mDoNotReportComments != inQuestion.DoNoReportComments ||
                mDoNotReportOtherSpec != inQuestion.DoNotReportOtherSpec ||
                mDoNotSmoothInDistrib != inQuestion.DoNotSmoothDistrib ||
                mDoNotBreakInToRangesInDistrib != inQuestion.DoNotBreakToRangesDistrib ||
                mDistribSortByDefault != inQuestion.DistribSortByDefault ||
                mDistribAlwaysIncludeAnswersWithLowPercent != inQuestion.DistribAlwaysIncludeAnswersWithLowPercent ||
                mDistribIncludeAnswersNotFromTopSelected != inQuestion.DistribIncludeAnswersNotFromTopSelected ||
                mVisitBreakLine != inQuestion.ReportAsLongText ||
                mUnMergeAnswers != inQuestion.ReportUnMergeAnswers ||
                mIsVisitInfo != inQuestion.ShowAsVisitInfo ||
                mDoNotShowInQuestionScores != inQuestion.DoNotIncludeInQuestionScores ||
                mDoNotShowInAllQuestions != inQuestion.DoNotIncludeInAllQuestions ||
                mDoNotIncludeInAllQuestionsComments != inQuestion.DoNotIncludeInAllQuestionsComments ||
                mDistribHideAmountAnsweredCol != inQuestion.DistribHideAmountAnsweredCol ||
                mDistribHideAverageInNumeric != inQuestion.DistribHideAverageInNumeric ||
                mDistribHideStdInNumeric != inQuestion.DistribHideStdInNumeric ||
                mDistribHideMedianInNumeric != inQuestion.DistribHideMedianInNumeric ||
                mDistribIngoreFlippTable != inQuestion.DistribIngoreFlippTable ||
                mDistribNumericAsAmerican != inQuestion.DistribNumericAsAmerican ||
                mDistribShowDoNotReportAnswersAsOthers != inQuestion.DistribShowDoNotReportAnswersAsOthers ||
                mDistribHidePctAnsweredCol != inQuestion.DistribHidePctAnsweredCol ||
                mDistribHidePctAnswersCol != inQuestion.DistribHidePctAnswersCol ||
                mDistribHideTotalCol != inQuestion.DistribHideTotalCol ||
                mDistribHideTotalRow != inQuestion.DistribHideTotalRow ||
                mDistribHideAvgCol != inQuestion.DistribHideAvgCol ||
                mHideText != inQuestion.HideText ||
                mHideNumber != inQuestion.HideNumber;
            }

            /// <summary>
            /// With DefaultValue(false), the property grid shows a flag in bold when it is set to
            /// true, and Reset returns it to false.
            /// </summary>
            [Category("Question Scores Report")]
            [DefaultValue(false)]
            public bool DoNotShowInQuestionScores
            {
                // Backed by Question.DoNotIncludeInQuestionScores. Only the field changes here,
                // and the question stays untouched until ReportInfo.SetQuestion runs.
                get { return mDoNotShowInQuestionScores; }
                set { mDoNotShowInQuestionScores = value; }
            }

            /// <summary>
            /// Rows with the same Category string share one group in the grid, so this row and
            /// DoNotIncludeInAllQuestionsComments appear together. A different spelling of the
            /// string would start a separate group.
            /// </summary>
            [Category("All Questions Report")]
            [DefaultValue(false)]
            public bool DoNotShowInAllQuestions
            {
                get { return mDoNotShowInAllQuestions; }
                set { mDoNotShowInAllQuestions = value; }
            }

            [Category("All Questions Report")]
            [DefaultValue(false)]
            public bool DoNotIncludeInAllQuestionsComments
            {
                get { return mDoNotIncludeInAllQuestionsComments; }
                set { mDoNotIncludeInAllQuestionsComments = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DoNotSmoothInDistrib
            {
                // Backed by Question.DoNotSmoothDistrib.
                get { return mDoNotSmoothInDistrib; }
                set { mDoNotSmoothInDistrib = value; }
            }

            /// <summary>
            /// Backed by Question.DistribHideAmountAnsweredCol. The grid name and the question name
            /// differ.
            /// </summary>
            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHideAmountAnswered
            {
                get { return mDistribHideAmountAnsweredCol; }
                set { mDistribHideAmountAnsweredCol = value; }
            }
            
            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHideAverageInNumeric
            {
                get { return mDistribHideAverageInNumeric; }
                set { mDistribHideAverageInNumeric = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHideStdInNumeric
            {
                get { return mDistribHideStdInNumeric; }
                set { mDistribHideStdInNumeric = value; }
            }
            
            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHideMedianInNumeric
            {
                get { return mDistribHideMedianInNumeric; }
                set { mDistribHideMedianInNumeric = value; }
            }
            
            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribIngoreFlippTable
            {
                get { return mDistribIngoreFlippTable; }
                set { mDistribIngoreFlippTable = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribNumericAsAmerican
            {
                get { return mDistribNumericAsAmerican; }
                set { mDistribNumericAsAmerican = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribShowDoNotReportAnswersAsOthers
            {
                get { return mDistribShowDoNotReportAnswersAsOthers; }
                set { mDistribShowDoNotReportAnswersAsOthers = value; }
            }




            /// <summary>
            /// Backed by Question.DistribHidePctAnsweredCol.
            /// </summary>
            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHidePctAnswered
            {
                get { return mDistribHidePctAnsweredCol; }
                set { mDistribHidePctAnsweredCol = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHidePctAnswersCol
            {
                get { return mDistribHidePctAnswersCol; }
                set { mDistribHidePctAnswersCol = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHideTotalRow
            {
                get { return mDistribHideTotalRow; }
                set { mDistribHideTotalRow = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHideTotalCol
            {
                get { return mDistribHideTotalCol; }
                set { mDistribHideTotalCol = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribHideAvgCol
            {
                get { return mDistribHideAvgCol; }
                set { mDistribHideAvgCol = value; }
            }

            /// <summary>
            /// HideText and HideNumber sit under Visit Report together with the comment,
            /// other-spec, break-line and visit-info rows.
            /// </summary>
            [Category("Visit Report")]
            [DefaultValue(false)]
            public bool HideText
            {
                get { return mHideText; }
                set { mHideText = value; }
            }

            [Category("Visit Report")]
            [DefaultValue(false)]
            public bool HideNumber
            {
                get { return mHideNumber; }
                set { mHideNumber = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DoNotBreakInToRangesInDistrib
            {
                // Backed by Question.DoNotBreakToRangesDistrib.
                get { return mDoNotBreakInToRangesInDistrib; }
                set { mDoNotBreakInToRangesInDistrib = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribSortByDefault
            {
                get { return mDistribSortByDefault; }
                set { mDistribSortByDefault = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribAlwaysIncludeAnswersWithLowPercent
            {
                get { return mDistribAlwaysIncludeAnswersWithLowPercent; }
                set { mDistribAlwaysIncludeAnswersWithLowPercent = value; }
            }

            [Category("Distribution Report")]
            [DefaultValue(false)]
            public bool DistribIncludeAnswersNotFromTopSelected
            {
                get { return mDistribIncludeAnswersNotFromTopSelected; }
                set { mDistribIncludeAnswersNotFromTopSelected = value; }
            }

            /// <summary>
            /// The three General rows pair with differently named question properties:
            /// DoNotShowInVisit with DoNotIncludeAsVisit, DoNotShowInDistrib with
            /// DoNotIncludeAsDistrib, and DoNotShowInPerformance with DoNotIncludeAsPerformance.
            /// </summary>
            [Category("General")]
            [DefaultValue(false)]
            public bool DoNotShowInVisit
            {
                get { return mDoNotShowInVisit; }
                set { mDoNotShowInVisit = value; }
            }

            [Category("General")]
            [DefaultValue(false)]
            public bool DoNotShowInDistrib
            {
                get { return mDoNotShowInDistrib; }
                set { mDoNotShowInDistrib = value; }
            }

            [Category("General")]
            [DefaultValue(false)]
            public bool DoNotShowInPerformance
            {
                get { return mDoNotShowInPerformance;  }
                set { mDoNotShowInPerformance = value; }
            }

            [Category("Visit Report")]
            [DefaultValue(false)]
            public bool DoNotReportComments
            {
                // Backed by Question.DoNoReportComments.
                get { return mDoNotReportComments; }
                set { mDoNotReportComments = value; }
            }

            [Category("Visit Report")]
            [DefaultValue(false)]
            public bool DoNotReportOtherSpec
            {
                get { return mDoNotReportOtherSpec; }
                set { mDoNotReportOtherSpec = value; }
            }

            /// <summary>
            /// Backed by Question.ReportAsLongText.
            /// </summary>
            [Category("Visit Report")]
            [DefaultValue(false)]
            public bool VisitBreakLine
            {
                get { return mVisitBreakLine; }
                set { mVisitBreakLine = value; }
            }

            /// <summary>
            /// Backed by Question.ShowAsVisitInfo.
            /// </summary>
            [Category("Visit Report")]
            [DefaultValue(false)]
            public bool ShowThisAsVisitInfo
            {
                get { return mIsVisitInfo; }
                set { mIsVisitInfo = value; }
            }

            [Category("Advanced")]
            [DefaultValue(false)]
            public bool UnMergeAnswers
            {
                // Backed by Question.ReportUnMergeAnswers. It is the only row in the Advanced
                // category.
                get { return mUnMergeAnswers; }
                set { mUnMergeAnswers = value; }
            }



        }

        /// <summary>
        /// Designer container, released in Dispose when it is non-null.
        /// </summary>
        private IContainer components = null;
        private Label lblReportIdx;
        /// <summary>
        /// Holds the report index as text. SaveValues parses it with int.TryParse, and SetQuestion
        /// enables it according to the survey's NoAutomaticReportIndexGen.
        /// </summary>
        private TextBox txtReportIdx;
        private Label label3;
        private TextBox txtShortID;
        private Label lblReportTitle;
        private TextBox txtReportTitle;
        /// <summary>
        /// This is the one control with a handler. Its CheckedChanged enables or disables
        /// grpReport.
        /// </summary>
        private CheckBox chkDoNotReport;
        private Label label2;
        private TextBox txtReview;
        private Label label1;
        private TextBox txtReport;
        private CheckBox chkDoNotReview;
        /// <summary>
        /// SetQuestion enables this only for eqtAmerican questions.
        /// </summary>
        private CheckBox chkReclacOnReview;
        private Label lblPerfText;
        private TextBox txtPerfText;
        /// <summary>
        /// Shows Black for a question whose ReportColor is -1. SaveValues turns Black back into -1.
        /// </summary>
        private SurveyToGo.ControlLib.ColorPicker colorPicker1;
        private Label lblQuestionReportColor;
        private GroupBox grpReview;
        /// <summary>
        /// Contains propGrid, so disabling the group also disables the grid inside it.
        /// </summary>
        private GroupBox grpReport;
        /// <summary>
        /// SelectedObject is the ReportInfo snapshot. The toolbar and command pane are hidden in
        /// InitializeComponent.
        /// </summary>
        private PropertyGrid propGrid;

        /// <summary>
        /// Whenever this is non-null, mReportInfo holds the snapshot taken from it, because
        /// SetQuestion assigns both together. SaveValues depends on that.
        /// </summary>
        Question mCurrQues = null;
        /// <summary>
        /// Only SetQuestion with a non-null question replaces this. ClearQuestion and
        /// SetQuestion(null) leave the last snapshot in place. It is null before the first such
        /// load.
        /// </summary>
        ReportInfo mReportInfo = null;
    
        #region c'tor & d'tor

        /// <summary>
        /// Only builds the controls. No question is loaded yet, so HasQuestion is false and
        /// SaveValues returns false until SetQuestion receives a question.
        /// </summary>
        public QuestionReportProps()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On explicit disposal this releases the components container. base.Dispose then disposes
        /// the child controls added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: creates every control, places it on the panel and hooks
        /// chkDoNotReport.CheckedChanged, the only event wired here. Layout is suspended on the two
        /// group boxes and the panel while controls are added, and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblReportIdx = new System.Windows.Forms.Label();
            this.txtReportIdx = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtShortID = new System.Windows.Forms.TextBox();
            this.lblReportTitle = new System.Windows.Forms.Label();
            this.txtReportTitle = new System.Windows.Forms.TextBox();
            this.chkDoNotReport = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtReview = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtReport = new System.Windows.Forms.TextBox();
            this.chkDoNotReview = new System.Windows.Forms.CheckBox();
            this.chkReclacOnReview = new System.Windows.Forms.CheckBox();
            this.lblPerfText = new System.Windows.Forms.Label();
            this.txtPerfText = new System.Windows.Forms.TextBox();
            this.lblQuestionReportColor = new System.Windows.Forms.Label();
            this.colorPicker1 = new SurveyToGo.ControlLib.ColorPicker();
            this.grpReview = new System.Windows.Forms.GroupBox();
            this.grpReport = new System.Windows.Forms.GroupBox();
            this.propGrid = new System.Windows.Forms.PropertyGrid();
            this.grpReview.SuspendLayout();
            this.grpReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblReportIdx
            // 
            this.lblReportIdx.AutoSize = true;
            this.lblReportIdx.Location = new System.Drawing.Point(265, 245);
            this.lblReportIdx.Name = "lblReportIdx";
            this.lblReportIdx.Size = new System.Drawing.Size(71, 13);
            this.lblReportIdx.TabIndex = 22;
            this.lblReportIdx.Text = "Report Index:";
            // 
            // txtReportIdx
            // 
            this.txtReportIdx.Location = new System.Drawing.Point(342, 242);
            this.txtReportIdx.MaxLength = 256;
            this.txtReportIdx.Multiline = true;
            this.txtReportIdx.Name = "txtReportIdx";
            this.txtReportIdx.Size = new System.Drawing.Size(152, 20);
            this.txtReportIdx.TabIndex = 21;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 245);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Short ID:";
            // 
            // txtShortID
            // 
            this.txtShortID.Location = new System.Drawing.Point(89, 242);
            this.txtShortID.MaxLength = 256;
            this.txtShortID.Multiline = true;
            this.txtShortID.Name = "txtShortID";
            this.txtShortID.Size = new System.Drawing.Size(152, 20);
            this.txtShortID.TabIndex = 19;
            // 
            // lblReportTitle
            // 
            this.lblReportTitle.AutoSize = true;
            this.lblReportTitle.Location = new System.Drawing.Point(14, 122);
            this.lblReportTitle.Name = "lblReportTitle";
            this.lblReportTitle.Size = new System.Drawing.Size(62, 13);
            this.lblReportTitle.TabIndex = 18;
            this.lblReportTitle.Text = "Report Title";
            // 
            // txtReportTitle
            // 
            this.txtReportTitle.AcceptsReturn = true;
            this.txtReportTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReportTitle.Location = new System.Drawing.Point(13, 140);
            this.txtReportTitle.MaxLength = 256;
            this.txtReportTitle.Multiline = true;
            this.txtReportTitle.Name = "txtReportTitle";
            this.txtReportTitle.Size = new System.Drawing.Size(671, 35);
            this.txtReportTitle.TabIndex = 15;
            // 
            // chkDoNotReport
            // 
            this.chkDoNotReport.AutoSize = true;
            this.chkDoNotReport.Location = new System.Drawing.Point(17, 271);
            this.chkDoNotReport.Name = "chkDoNotReport";
            this.chkDoNotReport.Size = new System.Drawing.Size(136, 17);
            this.chkDoNotReport.TabIndex = 17;
            this.chkDoNotReport.Text = "Do not include in report";
            this.chkDoNotReport.UseVisualStyleBackColor = true;
            this.chkDoNotReport.CheckedChanged += new System.EventHandler(this.chkDoNotReport_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Review Text";
            // 
            // txtReview
            // 
            this.txtReview.AcceptsReturn = true;
            this.txtReview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReview.Location = new System.Drawing.Point(13, 23);
            this.txtReview.Multiline = true;
            this.txtReview.Name = "txtReview";
            this.txtReview.Size = new System.Drawing.Size(671, 35);
            this.txtReview.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Report Text";
            // 
            // txtReport
            // 
            this.txtReport.AcceptsReturn = true;
            this.txtReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReport.Location = new System.Drawing.Point(13, 81);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.Size = new System.Drawing.Size(671, 35);
            this.txtReport.TabIndex = 13;
            // 
            // chkDoNotReview
            // 
            this.chkDoNotReview.AutoSize = true;
            this.chkDoNotReview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoNotReview.Location = new System.Drawing.Point(6, 19);
            this.chkDoNotReview.Name = "chkDoNotReview";
            this.chkDoNotReview.Size = new System.Drawing.Size(146, 18);
            this.chkDoNotReview.TabIndex = 24;
            this.chkDoNotReview.Text = "Do Not Show in Review";
            // 
            // chkReclacOnReview
            // 
            this.chkReclacOnReview.AutoSize = true;
            this.chkReclacOnReview.Location = new System.Drawing.Point(158, 20);
            this.chkReclacOnReview.Name = "chkReclacOnReview";
            this.chkReclacOnReview.Size = new System.Drawing.Size(116, 17);
            this.chkReclacOnReview.TabIndex = 25;
            this.chkReclacOnReview.Text = "Reclac On Review";
            this.chkReclacOnReview.UseVisualStyleBackColor = true;
            // 
            // lblPerfText
            // 
            this.lblPerfText.AutoSize = true;
            this.lblPerfText.Location = new System.Drawing.Point(14, 180);
            this.lblPerfText.Name = "lblPerfText";
            this.lblPerfText.Size = new System.Drawing.Size(91, 13);
            this.lblPerfText.TabIndex = 27;
            this.lblPerfText.Text = "Performance Text";
            // 
            // txtPerfText
            // 
            this.txtPerfText.AcceptsReturn = true;
            this.txtPerfText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPerfText.Location = new System.Drawing.Point(13, 198);
            this.txtPerfText.MaxLength = 256;
            this.txtPerfText.Multiline = true;
            this.txtPerfText.Name = "txtPerfText";
            this.txtPerfText.Size = new System.Drawing.Size(671, 35);
            this.txtPerfText.TabIndex = 26;
            // 
            // lblQuestionReportColor
            // 
            this.lblQuestionReportColor.AutoSize = true;
            this.lblQuestionReportColor.Location = new System.Drawing.Point(502, 246);
            this.lblQuestionReportColor.Name = "lblQuestionReportColor";
            this.lblQuestionReportColor.Size = new System.Drawing.Size(108, 13);
            this.lblQuestionReportColor.TabIndex = 31;
            this.lblQuestionReportColor.Text = "Question report color:";
            // 
            // colorPicker1
            // 
            this.colorPicker1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.colorPicker1.Color = System.Drawing.Color.Black;
            this.colorPicker1.Location = new System.Drawing.Point(617, 241);
            this.colorPicker1.Name = "colorPicker1";
            this.colorPicker1.ShowColorName = false;
            this.colorPicker1.Size = new System.Drawing.Size(54, 23);
            this.colorPicker1.TabIndex = 30;
            // 
            // grpReview
            // 
            this.grpReview.Controls.Add(this.chkDoNotReview);
            this.grpReview.Controls.Add(this.chkReclacOnReview);
            this.grpReview.Location = new System.Drawing.Point(249, 271);
            this.grpReview.Name = "grpReview";
            this.grpReview.Size = new System.Drawing.Size(432, 48);
            this.grpReview.TabIndex = 32;
            this.grpReview.TabStop = false;
            this.grpReview.Text = "Review";
            // 
            // grpReport
            // 
            this.grpReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpReport.Controls.Add(this.propGrid);
            this.grpReport.Location = new System.Drawing.Point(17, 325);
            this.grpReport.Name = "grpReport";
            this.grpReport.Size = new System.Drawing.Size(671, 169);
            this.grpReport.TabIndex = 33;
            this.grpReport.TabStop = false;
            this.grpReport.Text = "Report flags";
            // 
            // propGrid
            // 
            this.propGrid.CommandsVisibleIfAvailable = false;
            this.propGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propGrid.Location = new System.Drawing.Point(3, 16);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new System.Drawing.Size(665, 150);
            this.propGrid.TabIndex = 0;
            this.propGrid.ToolbarVisible = false;
            // 
            // QuestionReportProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpReport);
            this.Controls.Add(this.grpReview);
            this.Controls.Add(this.lblQuestionReportColor);
            this.Controls.Add(this.colorPicker1);
            this.Controls.Add(this.lblPerfText);
            this.Controls.Add(this.txtPerfText);
            this.Controls.Add(this.lblReportIdx);
            this.Controls.Add(this.txtReportIdx);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtShortID);
            this.Controls.Add(this.lblReportTitle);
            this.Controls.Add(this.txtReportTitle);
            this.Controls.Add(this.chkDoNotReport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtReview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtReport);
            this.Name = "QuestionReportProps";
            this.Size = new System.Drawing.Size(699, 497);
            this.grpReview.ResumeLayout(false);
            this.grpReview.PerformLayout();
            this.grpReport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// Writes the panel's values back to the current question, but only when at least one of
        /// them differs from what the question holds. Returns true only when something was written.
        /// With no question loaded, nothing is written and the result is false.
        /// </summary>
        public bool SaveValues(SurveyEngine inEngine)
        {
            // Stays false unless the dirty check below passes, so false is also the result when no
            // question is loaded.
            bool rvSaved = false;
            // Both values come from int.TryParse below. When parsing fails, TryParse sets
            // newReportIdx to 0, and newReportIdxOK being false keeps that 0 from being stored.
            int newReportIdx = -1;
            bool newReportIdxOK = false;
            // Without a question there is nothing to compare against, and before the first load
            // mReportInfo is null as well.
            if (mCurrQues != null)
            {
                // With its default style, int.TryParse accepts surrounding whitespace and a
                // leading sign, so " 12 " parses to 12. Because the check below compares the raw
                // text, that box counts as changed against a stored 12.
                newReportIdxOK = int.TryParse(txtReportIdx.Text, out newReportIdx);
                // The color is stored as an ARGB int, and -1 means no color. Both Black and Empty
                // are saved as -1, so picking black stores the same thing as picking no color. Any
                // other color is saved as its ARGB value; for example, Color.Red becomes unchecked
                // 0xFFFF0000, which is -65536.
                int newReportColor = (colorPicker1.Color != Color.Black && colorPicker1.Color != Color.Empty) ? colorPicker1.Color.ToArgb() : -1;
                // The comparison uses the raw box text, but the save below trims it. A report
                // index that fails to parse never counts as a change on its own. One that parses
                // counts as a change whenever its text differs from the stored value's ToString(),
                // so "07" against a stored 7 counts as changed even though 7 is stored again.
                if (mReportInfo.IsDirty(mCurrQues) ||
                   txtReport.Text != mCurrQues.ReportText ||
                   txtReview.Text != mCurrQues.ReviewText ||
                   chkDoNotReport.Checked != mCurrQues.DoNotReport ||                     
                   txtReportTitle.Text != mCurrQues.ReportTitle ||
                   txtShortID.Text != mCurrQues.ShortID ||
                   (newReportIdxOK && txtReportIdx.Text != mCurrQues.ReportIndex.ToString()) || 
                   mCurrQues.DoNotReview != chkDoNotReview.Checked ||
                   mCurrQues.ReclacOnReview != chkReclacOnReview.Checked ||
                   mCurrQues.PerfText != txtPerfText.Text || 
                   mCurrQues.ReportColor != newReportColor)
                {
                    // Once any value differs, every value is written, unchanged ones included.
                    // Nothing below compares field by field.
                    mCurrQues.DoNotReview = chkDoNotReview.Checked;
                    mCurrQues.ReclacOnReview = chkReclacOnReview.Checked;
                    // Report, review, title, short ID and performance texts are always stored
                    // trimmed.
                    mCurrQues.ReportText = txtReport.Text.Trim();
                    mCurrQues.ReviewText = txtReview.Text.Trim();
                    mCurrQues.DoNotReport = chkDoNotReport.Checked;
                    mCurrQues.ReportTitle = txtReportTitle.Text.Trim();
                    mCurrQues.ShortID = txtShortID.Text.Trim();
                    // Applies every property-grid flag in one step, from the snapshot taken when
                    // the question was loaded.
                    mReportInfo.SetQuestion(mCurrQues);
                    // Text that is not a valid int, such as an empty box or "abc", leaves the
                    // existing index untouched instead of storing the -1 placeholder.
                    mCurrQues.ReportIndex = newReportIdxOK ? newReportIdx : mCurrQues.ReportIndex;
                    mCurrQues.PerfText = txtPerfText.Text.Trim();
                    // Stores the -1 or ARGB value computed above, the same value the dirty check
                    // compared.
                    mCurrQues.ReportColor = newReportColor;
                 	// Set only after every assignment above has run, so a true result means the
                 	// question now holds the panel's values.
                 	rvSaved = true;
                }

                // The engine hears about the question only when something was written. With a null
                // engine the question is still updated, but nobody is notified.
                if (rvSaved && (inEngine != null))
                {
                    // Called after every field is assigned, so a listener that reads the question
                    // sees the whole saved state rather than part of it.
                    inEngine.DoQuesDataChanged(mCurrQues);
                }
            }
            
            return rvSaved;
        }


        /// <summary>
        /// True after SetQuestion with a non-null question. False before any load, and after
        /// ClearQuestion or SetQuestion(null).
        /// </summary>
        public bool HasQuestion
        {
            get { return mCurrQues != null; }
        }

        /// <summary>
        /// Only drops the question reference. The controls, the snapshot and the grid selection
        /// stay as they are, and SaveValues then does nothing.
        /// </summary>
        public void ClearQuestion()
        {
            // The next SetQuestion with a question replaces the snapshot, the grid selection and
            // every control value.
            mCurrQues = null;
        }

        /// <summary>
        /// Loads a question into the panel. It returns false and empty out strings when the
        /// question is null. In that case the current question becomes null, but the controls and
        /// the property grid keep whatever they showed before.
        /// </summary>
        public bool SetQuestion(Question inQuestion, out string outQText, out string outTitle)
        {
            // This is assigned before the null check, so passing null also clears the current
            // question.
            mCurrQues = inQuestion;

            // Remains false for a null question.
            bool rvHasQues = false;
            // Both out strings get a value before the null check because C# requires every out
            // parameter to be assigned on each return path.
            outTitle = outQText = string.Empty;
            if (mCurrQues != null)
            {

                // A fresh snapshot is taken for each question, and the grid edits that copy rather
                // than the question. Nothing reaches the question until SaveValues calls
                // ReportInfo.SetQuestion.
                mReportInfo = new QuestionReportProps.ReportInfo(mCurrQues);
                // Setting SelectedObject makes the grid rebuild its rows from the snapshot's
                // public properties, grouped by Category.
                propGrid.SelectedObject = mReportInfo;

                // Recalculating on review can only be changed for single-selection questions. For
                // other types the box stays disabled but keeps the stored value.
                chkReclacOnReview.Enabled = mCurrQues.QuestionType == Logic.eQuestionType.eqtAmerican;
                // The report index can only be typed in when the survey turns off automatic report
                // index generation.
                txtReportIdx.Enabled = mCurrQues.Survey.NoAutomaticReportIndexGen;

                // The title is only built and returned here. The caller decides where to show it.
                outTitle = "Editing question: " + mCurrQues.ShortUserTextForTitle; 
                // Reads the question's mText field directly.
                outQText = mCurrQues.mText;
                // inQuestion and mCurrQues are the same reference here, so either name reads the
                // same question.
                txtReport.Text = inQuestion.ReportText;
                txtReview.Text = inQuestion.ReviewText;
                chkReclacOnReview.Checked = mCurrQues.ReclacOnReview;
                chkDoNotReview.Checked = mCurrQues.DoNotReview;
                chkDoNotReport.Checked = mCurrQues.DoNotReport;
                // This is set directly because assigning Checked raises CheckedChanged only when
                // the value actually changes. Without this line, a question that keeps the
                // previous question's check state would leave the group in the wrong enabled
                // state.
                grpReport.Enabled = !chkDoNotReport.Checked;
                txtReportTitle.Text = inQuestion.ReportTitle;
                txtShortID.Text = inQuestion.ShortID;
                // ToString here produces exactly the text that SaveValues compares against, so a
                // box the user leaves alone does not count as a change.
                txtReportIdx.Text = inQuestion.ReportIndex.ToString();
                txtPerfText.Text = inQuestion.PerfText;
                // This is the reverse of the mapping in SaveValues: -1 is shown as Black.
                colorPicker1.Color = (inQuestion.ReportColor != -1) ? Color.FromArgb(inQuestion.ReportColor) : Color.Black;

                rvHasQues = true;
            }


            return rvHasQues;
        }

        #region Events
        /// <summary>
        /// While "Do not include in report" is checked, the report flags grid is disabled. Its
        /// values are still saved.
        /// </summary>
        private void chkDoNotReport_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on user clicks and whenever SetQuestion assigns a different Checked value.
            // SetQuestion also sets this same state directly for the case where the value does not
            // change.
            grpReport.Enabled = !chkDoNotReport.Checked;
        }

        #endregion


    }
}

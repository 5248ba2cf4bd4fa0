/*
 * Drives a WinForms navigation bar for survey questions. Five buttons all route their Click to one
 * handler. That handler works out a proposed index, raises IndexChanged so handlers can cancel or
 * redirect it, then stores the index and display index and redraws through UpdateState. Every
 * property setter also calls UpdateState, which sets button visibility, enablement and the range
 * labels from the current index, count and flags. RightAligned swaps button images at once, while
 * OnResize places the buttons and mirrors them when right-aligned. Next, GoNext and the private
 * fast loops call the handler directly, so they act whatever the buttons' visibility or
 * enablement.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.ExecuteEngines;

namespace SurveyToGo.ControlLib
{
    /// <summary>
    /// Bar that moves between questions. Index is 1-based; Count+1 means past the last question,
    /// which only Finish reaches. The range label shows DisplayIdx and DisplayCount, which are kept
    /// apart from Index and Count.
    /// </summary>
    public class NavControlPC : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Button buttonStart; 
        private System.Windows.Forms.Button buttonBack; 
        private System.Windows.Forms.Button buttonForward; 
        private System.Windows.Forms.Button buttonEnd; 
        private System.Windows.Forms.ToolTip toolTip1; 
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Label labelRangeMid;

        private const int kMargin = 5;


        
        
        /// <summary>
        /// Handlers receive a mutable IdxChangeEventArgs, and internal_navigationButton_Click reads
        /// Cancel, NewIndex and DisplayIdx back from it after the event returns.
        /// </summary>
        public delegate void IdxChangeEventHandler(object sender, IdxChangeEventArgs e);
        public event IdxChangeEventHandler IndexChanged;
        private System.Windows.Forms.Label labelRangeLeft;
        private System.Windows.Forms.Label labelRangeRight;
        private System.Windows.Forms.Panel panelRange;
        /// <summary>
        /// Together with mAfterBack, this decides whether End is enabled; when neither is set, End
        /// can be visible but greyed out.
        /// </summary>
        private bool mShowEndButton;
        private bool mRightAligned;
        /// <summary>
        /// Set by Start and Back, cleared by Finish, End and the Count setter, so End is enabled
        /// only after moving backwards.
        /// </summary>
        private bool mAfterBack;
        /// <summary>
        /// Copied into each event's Refresh; the fast loops set it to false for intermediate steps
        /// and back to true when they finish.
        /// </summary>
        private bool mRefresh = true;


        protected System.Drawing.Image mImgNext;
        protected System.Drawing.Image mImgHome;
        protected System.Drawing.Image mImgBack;
        protected System.Drawing.Image mImgEnd;


        /// <summary>
        /// Handlers may set Cancel, or change NewIndex to send the bar somewhere else; the caller
        /// applies whatever NewIndex holds afterwards.
        /// </summary>
        protected virtual void OnIndexChanged(IdxChangeEventArgs e)
        {
            // With no subscribers nothing changes args, so the move goes ahead with the index the
            // button computed.
            if (IndexChanged != null)
            {
                IndexChanged(this, e);
            }
        }



        #region constructor
        public NavControlPC()
        {
            // Must run before the image fields are read, because the buttons and their images are
            // created here.
            this.InitializeComponent();

            // Keep the original images so RightAligned can swap them and later restore them.
            mImgNext = this.buttonForward.Image;
            mImgHome = this.buttonStart.Image;
            mImgBack = this.buttonBack.Image;
            mImgEnd = this.buttonEnd.Image;
        }
        #endregion


        #region Dispose
        protected override void Dispose( bool disposing )
        {
            // components owns toolTip1, so disposing it releases the tooltip.
            if (disposing && (components != null))
                {
                    components.Dispose();
                }
            base.Dispose(disposing);

        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The positions set here are overwritten by OnResize. Forward and Finish share the same
        /// slot at 264.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NavControlPC));
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.labelRangeMid = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonFinish = new System.Windows.Forms.Button();
            this.labelRangeLeft = new System.Windows.Forms.Label();
            this.labelRangeRight = new System.Windows.Forms.Label();
            this.panelRange = new System.Windows.Forms.Panel();
            this.panelRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonStart.Image = ((System.Drawing.Image)(resources.GetObject("buttonStart.Image")));
            this.buttonStart.Location = new System.Drawing.Point(8, 8);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(72, 32);
            this.buttonStart.TabIndex = 10;
            this.buttonStart.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonStart, "Go to start");
            this.buttonStart.Click += new System.EventHandler(this.navigationButton_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.Location = new System.Drawing.Point(88, 8);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(72, 32);
            this.buttonBack.TabIndex = 20;
            this.buttonBack.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonBack, "Go one back");
            this.buttonBack.Click += new System.EventHandler(this.navigationButton_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonForward.Image = ((System.Drawing.Image)(resources.GetObject("buttonForward.Image")));
            this.buttonForward.Location = new System.Drawing.Point(264, 8);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(72, 32);
            this.buttonForward.TabIndex = 30;
            this.buttonForward.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonForward, "Go one forward");
            this.buttonForward.Click += new System.EventHandler(this.navigationButton_Click);
            // 
            // buttonEnd
            // 
            this.buttonEnd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEnd.Image = ((System.Drawing.Image)(resources.GetObject("buttonEnd.Image")));
            this.buttonEnd.Location = new System.Drawing.Point(344, 8);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(72, 32);
            this.buttonEnd.TabIndex = 40;
            this.buttonEnd.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonEnd, "Go to end");
            this.buttonEnd.Click += new System.EventHandler(this.navigationButton_Click);
            // 
            // labelRangeMid
            // 
            this.labelRangeMid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelRangeMid.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRangeMid.Location = new System.Drawing.Point(35, 7);
            this.labelRangeMid.Name = "labelRangeMid";
            this.labelRangeMid.Size = new System.Drawing.Size(34, 18);
            this.labelRangeMid.TabIndex = 1;
            this.labelRangeMid.Text = "of";
            this.labelRangeMid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonFinish
            // 
            this.buttonFinish.Image = ((System.Drawing.Image)(resources.GetObject("buttonFinish.Image")));
            this.buttonFinish.Location = new System.Drawing.Point(264, 8);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(72, 32);
            this.buttonFinish.TabIndex = 2;
            this.buttonFinish.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonFinish, "Click to commit this survey");
            this.buttonFinish.Click += new System.EventHandler(this.navigationButton_Click);
            // 
            // labelRangeLeft
            // 
            this.labelRangeLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelRangeLeft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.labelRangeLeft.Location = new System.Drawing.Point(6, 7);
            this.labelRangeLeft.Name = "labelRangeLeft";
            this.labelRangeLeft.Size = new System.Drawing.Size(29, 18);
            this.labelRangeLeft.TabIndex = 1;
            this.labelRangeLeft.Text = "0";
            this.labelRangeLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRangeRight
            // 
            this.labelRangeRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelRangeRight.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.labelRangeRight.Location = new System.Drawing.Point(68, 7);
            this.labelRangeRight.Name = "labelRangeRight";
            this.labelRangeRight.Size = new System.Drawing.Size(29, 18);
            this.labelRangeRight.TabIndex = 1;
            this.labelRangeRight.Text = "0";
            this.labelRangeRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelRange
            // 
            this.panelRange.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRange.Controls.Add(this.labelRangeMid);
            this.panelRange.Controls.Add(this.labelRangeRight);
            this.panelRange.Controls.Add(this.labelRangeLeft);
            this.panelRange.Location = new System.Drawing.Point(160, 8);
            this.panelRange.Name = "panelRange";
            this.panelRange.Size = new System.Drawing.Size(104, 32);
            this.panelRange.TabIndex = 41;
            // 
            // NavControlPC
            // 
            this.Controls.Add(this.buttonEnd);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.panelRange);
            this.Name = "NavControlPC";
            this.Size = new System.Drawing.Size(424, 48);
            this.panelRange.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Forward and End hide once Index reaches Count, and Finish is enabled only then. End is
        /// usable only with ShowEndButton or after a Back or Start press. The range panel hides
        /// when DisplayIdx is 0 or less.
        /// </summary>
        private void UpdateState()
        {
            this.buttonStart.Enabled = (mIndex > 1);
            this.buttonBack.Enabled = (mIndex > 1);
            // Forward and End use Visible rather than Enabled, so at the last question they
            // disappear and the Finish button beneath becomes reachable. Example: Count 5 and
            // Index 5 hide both, while Start and Back stay enabled.
            this.buttonForward.Visible = (mIndex < this.mCount);
            this.buttonEnd.Visible = (mIndex < this.mCount);
            // Ignores the index, so End can be enabled while hidden.
            this.buttonEnd.Enabled = mShowEndButton || mAfterBack;
            this.buttonFinish.Enabled = !(mIndex < this.mCount);
            // A handler that leaves DisplayIdx at 0 hides the whole range readout.
            this.panelRange.Visible = (mDisplayIdx > 0);

            if (mRightAligned)
            {
                // Right-aligned swaps the left and right labels so the numbers read in the other
                // direction.
                this.labelRangeRight.Text = mDisplayIdx.ToString();
                // The middle text changes once Index passes Count, as it does after Finish sets
                // Count+1.
                this.labelRangeMid.Text = (mIndex<=mCount)?"מתוך":"סוף";
                this.labelRangeLeft.Text = mDisplayCount.ToString();
            }
            else
            {
                this.labelRangeLeft.Text = mDisplayIdx .ToString();
                this.labelRangeMid.Text = (mIndex<=mCount)?"of":"סוף";
                this.labelRangeRight.Text = mDisplayCount.ToString();
            }
        }

        #region properties
        public bool ShowEndButton
        {
            get{ return mShowEndButton; }
            // Each setter redraws at once; none of them raises IndexChanged.
            set { mShowEndButton = value; UpdateState(); }
        }

        int mCount = 1;
        public int Count
        {
            get{ return mCount; }
            // A new Count clears mAfterBack, so End is disabled again unless ShowEndButton is set.
            set { mCount = value; mAfterBack = false; UpdateState(); }
        }
        int mIndex = 1;

        public int Index
        {
            get{ return mIndex; }
            set 
            { 
                // Sets the index without range checks or an IndexChanged event; only button
                // presses notify handlers.
                mIndex = value;
                UpdateState();
            }
        }

        int	mDisplayIdx = 1;
        public int DisplayIdx
        {
            get{ return mDisplayIdx; }
            set 
            { 
                // Affects only the range label and panel visibility, not navigation.
                mDisplayIdx = value;
                UpdateState();
            }
        }

        int	mDisplayCount = 1;
        public int DisplayCount
        {
            get{ return mDisplayCount; }
            set 
            { 
                mDisplayCount = value;
                UpdateState();
            }
        }
        #endregion

        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);
            // Buttons are centred vertically; with a height of 48 and buttons of 32, Top is 8.
            this.buttonStart.Top = 
                this.buttonBack.Top = 
                this.buttonEnd.Top = 
                this.buttonFinish.Top = 
                this.buttonForward.Top = (this.Height - this.buttonStart.Height)/2;

            this.buttonStart.Left = 5;
            this.buttonBack.Left = this.buttonStart.Right + 5;
            this.buttonEnd.Left = this.Width - this.buttonEnd.Width - 5;
            // Finish shares Forward's slot. Forward was added to Controls earlier, so it sits
            // above Finish while visible. With a width of 424: End.Left is 347 and Forward.Left is
            // 270.
            this.buttonFinish.Left = this.buttonForward.Left = this.buttonEnd.Left - this.buttonFinish.Width - 5;

            // Mirrored layout: End and Forward on the left, Start and Back on the right.
            if (mRightAligned)
            {
                this.buttonEnd.Left = 5;
                this.buttonForward.Left = this.buttonEnd.Right + 5;
                // Mirrored with a client width of 424: End.Left 5, Forward and Finish 82, Start
                // 347 and Back 270.
                this.buttonStart.Left = this.ClientSize.Width - this.buttonStart.Width - 5;
                this.buttonBack.Left = this.buttonStart.Left - this.buttonBack.Width - 5;
                this.buttonFinish.Left = this.buttonForward.Left;
            }

        }


        /// <summary>
        /// Swaps images so the arrows follow the reading direction. Button positions are only
        /// mirrored on the next OnResize.
        /// </summary>
        public bool RightAligned
        {
            get{ return mRightAligned; }
            set 
            { 
                // The guard stops a repeated assignment from swapping the images twice.
                if (mRightAligned != value)
                {
                    mRightAligned = value;

                    if (mRightAligned)
                    {
                        // Each button takes the image of its mirror partner, so after OnResize the
                        // arrows on screen keep pointing outward the same way.
                        buttonForward.Image = mImgBack;
                        buttonStart.Image = mImgEnd;
                        buttonBack.Image = mImgNext;
                        buttonEnd.Image = mImgHome;
                    } 
                    else
                    {
                        buttonForward.Image = mImgNext;
                        buttonStart.Image = mImgHome;
                        buttonBack.Image = mImgBack;
                        buttonEnd.Image = mImgEnd;
                    }

                    UpdateState();
                }
            }
        }


        /// <summary>
        /// On the last question this presses Finish; otherwise it presses Forward.
        /// </summary>
        public void Next()
        {
            // Finish.Enabled is true exactly when UpdateState last saw Index at or past Count.
            if (buttonFinish.Enabled)
            {
                this.navigationButton_Click( buttonFinish, EventArgs.Empty ) ;
            }
            else
            {
                this.navigationButton_Click( buttonForward, EventArgs.Empty ) ;
            }
        }

        /// <summary>
        /// Returns false only when a handler cancels. mAfterBack is updated even if the move is
        /// then cancelled.
        /// </summary>
        private bool internal_navigationButton_Click(object sender, EventArgs e)
        {
            // NewIndex starts at the current index, so a sender matching no button leaves it
            // unchanged and no event fires.
            IdxChangeEventArgs args = IdxChangeEventArgs.CreateEmptyArgs();
            args.NewIndex = mIndex;
            args.Refresh = mRefresh;


            // Separate ifs rather than else-if; sender is one button, so only one block applies.
            if (sender == this.buttonStart)
            {
                args.Fwd = false;
                args.NewIndex = 1;
                args.NavDir = eNavDir.Home;
                mAfterBack = true;
            } 
            if (sender == this.buttonBack)
            {
                args.Fwd = false;
                // Example: Index 4 proposes 3. Hidden or disabled state is not checked here.
                args.NewIndex = args.NewIndex - 1;
                args.NavDir = eNavDir.Back;
                mAfterBack = true;
            } 
            if (sender == this.buttonForward)
            {
                // GoNext can reach here at Index equal to Count, proposing Count+1.
                args.NewIndex = args.NewIndex + 1;
                args.NavDir = eNavDir.Next;
            } 
            if (sender == this.buttonFinish)
            {
                // One past the last question.
                args.NewIndex = this.Count+1;
                args.NavDir = eNavDir.Next;
                mAfterBack = false;
            } 
            if (sender == this.buttonEnd)
            {
                // From Index 2 with Count 5, this proposes 5 in one jump, unlike the stepwise
                // FastForward.
                args.NewIndex = this.Count;
                args.NavDir = eNavDir.End;
                mAfterBack = false;
            } 

            // No event when the target equals the current index, for example End while already at
            // Count.
            if (args.NewIndex != mIndex)
            {
                this.OnIndexChanged(args);
                if (!args.Cancel)
                {
                    // Written to the field rather than the property, so UpdateState runs once
                    // below. DisplayCount is not taken from the args.
                    mIndex = args.NewIndex;
                    // DisplayIdx is taken from the args as the handlers left them, so handlers
                    // supply it.
                    this.mDisplayIdx = args.DisplayIdx;
                    this.UpdateState();
                }
            }

            // Also true when no event was raised because the target matched the current index.
            return !args.Cancel;
        }

        private void navigationButton_Click(object sender, EventArgs e)
        {
            // Click handlers cannot return a value, so the cancel result is dropped here; only the
            // fast loops use it.
            internal_navigationButton_Click(sender, e);
        }

        /// <summary>
        /// Steps one question at a time so each handler can cancel. Refresh is true only on the
        /// final step; from Index 3 with Count 5, the step 3→4 gets false and 4→5 gets true.
        /// </summary>
        private void FastForward()
        {
            bool cont = true;
            // Stops when a handler cancels or the index reaches Count. If handlers redirect
            // NewIndex, the loop continues from wherever they sent it.
            while( mIndex<Count && cont!=false )
            {
                this.mRefresh = (mIndex>=Count-1);
                cont = internal_navigationButton_Click( buttonForward, EventArgs.Empty );
            }
            // Restore Refresh so later single steps redraw.
            this.mRefresh = true;
        }

        /// <summary>
        /// Same as FastForward, but backward; only the step from 2 to 1 asks for a refresh.
        /// </summary>
        private void FastRewind()
        {
            bool cont = true;
            while( mIndex>1 && cont!=false )
            {
                // Example: from 3, the step to 2 gets false and the step to 1 gets true.
                this.mRefresh = (mIndex<=2);
                cont = internal_navigationButton_Click( buttonBack, EventArgs.Empty );
            }
            this.mRefresh = true;
        }

        #region GoNext
		/// <summary>
		/// Always uses Forward, even on the last question, unlike Next.
		/// </summary>
		public void GoNext( )
		{
			// Unlike Next, this never targets Count+1 through Finish. At the last question it
			// proposes Index+1 through Forward.
			this.navigationButton_Click( buttonForward, EventArgs.Empty ) ;
		}
		#endregion
    }
}

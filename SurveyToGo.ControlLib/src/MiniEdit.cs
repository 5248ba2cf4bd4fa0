/*
 * A small user control for inline text entry: a multiline, vertically scrolling text box with a
 * two-button toolbar docked on its right. Editing ends through the OK button (commit), the Cancel
 * button or Escape (cancel), or focus leaving the control (commit). All these paths go through
 * OnDoneEdit, which raises DoneEditing at most once until the control is entered again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	public class MiniEdit : System.Windows.Forms.UserControl
	{
        #region defines
        /// <summary> Delegate for done-editing callback method </summary>
        public delegate void	DoneEditingHandler( MiniEdit inSender, bool inCanceled  ) ;

        #endregion

        #region fields
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ImageList imlToolBar;
        private System.Windows.Forms.ToolBarButton tbtOK;
        private System.Windows.Forms.ToolBarButton tbtCancel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True once DoneEditing has been raised; cleared only when the control gains focus.
        /// </summary>
        private bool	mNotified = false ;

        /// <summary> private, local storage for done-editing callback </summary>
		private DoneEditingHandler			mDoneEditing ; 
        #endregion
        #region event
        /// <summary> Accessor for Done-editing callback member </summary>
		public	event	DoneEditingHandler	DoneEditing
		{
            add { mDoneEditing  += value; } 
			remove {mDoneEditing  -= value; }
		}
        #endregion

		#region constructor
		public MiniEdit()
		{
			InitializeComponent();
		}
		#endregion

        #region properties
        /// <summary>
        /// Reads and writes the inner text box rather than the control's own text.
        /// </summary>
        public string Text
        {
            get { return this.textBox1.Text; }
            set { this.textBox1.Text = value; }
        }

        #endregion

        #region Dispose
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MiniEdit));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbtOK = new System.Windows.Forms.ToolBarButton();
            this.tbtCancel = new System.Windows.Forms.ToolBarButton();
            this.imlToolBar = new System.Windows.Forms.ImageList(this.components);
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.textBox1);
            this.pnlMain.Controls.Add(this.toolBar1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(248, 48);
            this.pnlMain.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(231, 48);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "";
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.AutoSize = false;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                        this.tbtOK,
                                                                                        this.tbtCancel});
            this.toolBar1.ButtonSize = new System.Drawing.Size(13, 13);
            this.toolBar1.Divider = false;
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imlToolBar;
            this.toolBar1.Location = new System.Drawing.Point(231, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(17, 48);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbtOK
            // 
            this.tbtOK.ImageIndex = 0;
            // 
            // tbtCancel
            // 
            this.tbtCancel.ImageIndex = 1;
            // 
            // imlToolBar
            // 
            this.imlToolBar.ImageSize = new System.Drawing.Size(13, 13);
            this.imlToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolBar.ImageStream")));
            this.imlToolBar.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // MiniEdit
            // 
            this.Controls.Add(this.pnlMain);
            this.Name = "MiniEdit";
            this.Size = new System.Drawing.Size(248, 48);
            this.Leave += new System.EventHandler(this.MiniEdit_Leave);
            this.Enter += new System.EventHandler(this.MiniEdit_Enter);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region ProcessDialogKey
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning true marks Escape as handled, so it is not passed on to the parent form.
            if (keyData == Keys.Escape)
            {
                OnDoneEdit( true ) ;
                return true;
            }

            return base.ProcessDialogKey (keyData);
        }
        #endregion

        #region toolBar1_ButtonClick
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // OK uses image 0 and Cancel image 1 of the toolbar image list.
            if (e.Button == this.tbtOK)
            {
                OnDoneEdit( false ) ;
            }
            else if (e.Button == this.tbtCancel)
            {
                OnDoneEdit( true ) ;
            }
        }
        #endregion

        #region MiniEdit_Leave
        private void MiniEdit_Leave(object sender, System.EventArgs e)
        {
            // After Escape or Cancel, this commit call is swallowed because mNotified is already
            // true.
            OnDoneEdit( false ) ;
        }
        #endregion

        #region OnDoneEdit
        protected virtual void OnDoneEdit( bool inCancel )
        {
            // notify listeners about end of editing - if not done before
            if (!mNotified && mDoneEditing!=null)
            {
                // Set before invoking, so a handler that moves focus and triggers Leave cannot
                // notify twice. With no handler attached the flag stays false, so a later
                // subscriber can still be told.
                mNotified = true ;
                mDoneEditing( this, inCancel  ) ;
            }
        }
        #endregion

        #region MiniEdit_Enter
        private void MiniEdit_Enter(object sender, System.EventArgs e)
        {
            mNotified = false;
        }
        #endregion
    }
}

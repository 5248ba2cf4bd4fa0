/*
 * Shows and edits a free-text answer in a rich text box, plus an "Other" box when the question is
 * from a list. DoInitData fills the boxes from the answer, either one string or the array slot at
 * mTopicIdx, and applies layout direction and read-only state. DoSaveChanges writes the trimmed
 * text back to the same place. Edits in either box mark the control dirty through SetDirty.
 */
using System.Runtime.InteropServices;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.Operations
{
    public class qFreeText : qBase
    {
        #region Constants
        /// <summary>
        /// Synthesizes a keystroke
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event", CharSet = CharSet.Auto)]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, IntPtr dwExtraInfo);

        /// <summary>
        /// Translates a virtual key code into a scan code
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MapVirtualKey", CharSet = CharSet.Auto)]
        private static extern uint MapVirtualKey(int uCode, int uMapType);

        /// <summary>
        /// VK_SHIFT virtual key = shift key
        /// </summary>
        private const int VK_SHIFT = 16;
        private const int VK_CONTROL = 17;
        private const int VK_LSHIFT = 160;
        private const int VK_RSHIFT = 161;

        /// <summary>
        /// KEYEVENTF_KEYUP = keybd release
        /// </summary>
        private const int KEYEVENTF_KEYUP = 0x2;
        #endregion

        #region Members
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox txtText;
        private System.Windows.Forms.Label lblOther;
        private System.Windows.Forms.TextBox txtOther;
        /// <summary>
        /// Static, so all instances share these two font objects rather than creating fonts per
        /// control.
        /// </summary>
        private static Font sSmallArial = new Font("Arial", 10f);
        private static Font sBigArial = new Font("Arial", 14f);
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtText = new System.Windows.Forms.RichTextBox();
            this.lblOther = new System.Windows.Forms.Label();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtText
            //             
            this.txtText.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtText.BackColor = System.Drawing.SystemColors.Window;
            this.txtText.Location = new System.Drawing.Point(0, 0);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(304, 176);
            this.txtText.TabIndex = 0;
            this.txtText.Text = "";
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // lblOther
            // 
            this.lblOther.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblOther.AutoSize = true;
            this.lblOther.Location = new System.Drawing.Point(3, 182);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(36, 13);
            this.lblOther.TabIndex = 10;
            this.lblOther.Text = "Other:";
            // 
            // txtOther
            // 
            this.txtOther.Anchor = ((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOther.Location = new System.Drawing.Point(65, 182);
            this.txtOther.Multiline = true;
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(236, 40);
            this.txtOther.TabIndex = 9;
            this.txtOther.TextChanged += new System.EventHandler(this.txtOther_TextChanged);
            // 
            // qFreeText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lblOther);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.txtText);
            this.Name = "qFreeText";
            this.Size = new System.Drawing.Size(304, 225);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Methods
        public qFreeText()
        {
            this.InitializeComponent();
            // The font is chosen once here, after the box exists, from the large-font setting.
            this.txtText.Font = CommonSettings.UseLargeFonts ? sBigArial : sSmallArial; 
        }

        /// <summary>
        /// Initialize data
        /// </summary>
        protected override void DoInitData(bool inShowErros)
        {
            // Language
            try
            {
                this.txtText.RightToLeft = CommonSettings.LayoutRTL ? RightToLeft.Yes : RightToLeft.No;
                // A non-negative mTopicIdx means the answer holds one string per topic, and this
                // control owns the slot at that index.
                if (mTopicIdx >= 0)
                {
                    string[] resps = mResultAnswer.MultiStringResponse;
                    this.txtText.Text = resps[mTopicIdx];
                }
                else
                {
                    this.txtText.Text = mResultAnswer.StringResponse;
                }

                #region RTL fix
                if (CommonSettings.LayoutRTL)
                {
                    try
                    {
                        this.txtText.Focus();
                        // Gets the right Shift scan code, so the synthesized Shift below counts as
                        // right Shift, not left.
                        uint dw = MapVirtualKey(VK_RSHIFT, 0);
                        // With the box focused, this presses and releases Ctrl with right Shift.
                        // Windows edit controls treat that as the switch to right-to-left reading
                        // order. The keystroke goes to whatever has focus, so Focus must come
                        // first. Any failure is ignored.
                        keybd_event(VK_CONTROL, 0, 0, IntPtr.Zero);
                        keybd_event(VK_SHIFT, (byte)dw, 0, IntPtr.Zero);
                        keybd_event(VK_SHIFT, (byte)dw, KEYEVENTF_KEYUP, IntPtr.Zero);
                        keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, IntPtr.Zero);
                        this.txtText.Refresh();
                    }
                    catch
                    {
                    }
                }
                #endregion

                // From list
                if (mQuestion.IsFromList)
                {
                    // Only list-based questions show the Other box. Otherwise it and its label are
                    // hidden and the main box fills the control.
                    this.txtOther.Text = mResultAnswer.OtherSpecify;
                }
                else
                {
                    this.txtOther.Visible = this.lblOther.Visible = false;
                    this.txtText.Dock = DockStyle.Fill;                    
                }
            } 
            catch (Exception)
            {
            }
            // Read-only
            this.txtText.ReadOnly = !mAllowEdit;
            // This sits outside the try, so read-only state and colours are applied even when
            // loading the answer threw.
            this.txtOther.ReadOnly = !mAllowEdit;
            this.txtText.BackColor = this.txtOther.BackColor = mAllowEdit ? Color.White : Color.FromKnownColor(KnownColor.Control);
        }

        /// <summary>
        /// Save changes
        /// </summary>
        protected override void DoSaveChanges(bool inIsNullChecked)
        {
            // Remove answer
            if (mClearResultAnswer)
            {
                // Clearing returns at once, so the Other text is not saved either.
                mResultAnswer.ClearResponse();
                return;
            }
            if (mTopicIdx >= 0)
            {
                string[] resps = mResultAnswer.MultiStringResponse;
                // The array is read, changed and assigned back, so the setter sees the update.
                // This path returns before the Other text is saved.
                resps[mTopicIdx] = this.txtText.Text.Trim();
                mResultAnswer.MultiStringResponse = resps;
                return;
            }
            else if (string.IsNullOrEmpty(this.txtText.Text.Trim()))
            {
                // Text that is only whitespace clears the response rather than storing an empty
                // string. For example, "  abc " is stored as "abc", and "   " clears.
                mResultAnswer.ClearResponse();
            }
            else
            {
                mResultAnswer.StringResponse = this.txtText.Text.Trim();
            }
            // Other
            if (mQuestion.IsFromList)
            {
                // Unlike the main text, the Other text is saved untrimmed, and it is saved even
                // when the main response was cleared.
                mResultAnswer.OtherSpecify = this.txtOther.Text;
            }
        }

        /// <summary>
        /// Sets enabled
        /// </summary>
        public override void SetEnabled(bool inEnabled)
        {
            // Only the main box's read-only flag changes here. The Other box and the background
            // colours keep what DoInitData set.
            this.txtText.ReadOnly = !inEnabled;
        }

        /// <summary>
        /// Clears answers for questions
        /// </summary>
        internal override void ClearAnswers()
        {
            // Assigning the text raises TextChanged, so clearing also marks the control dirty.
            this.txtText.Text = string.Empty;
        }

        /// <summary>
        /// Text changed
        /// </summary>
        private void txtText_TextChanged(object sender, EventArgs e)
        {
            this.SetDirty();
        }

        /// <summary>
        /// Other text changed
        /// </summary>
        private void txtOther_TextChanged(object sender, EventArgs e)
        {
            this.SetDirty();            
        }
        #endregion
    }
}

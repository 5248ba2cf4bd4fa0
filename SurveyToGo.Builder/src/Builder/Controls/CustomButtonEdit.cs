/*
 * Edits a web custom button's back color, fore color and caption, each behind a checkbox that
 * enables its editor. SetCustomButton loads a button and GetCustomButton writes it back; an
 * unchecked box means "not set", stored as Color.Empty for colors and null for the caption.
 */
using System;
using System.Windows.Forms;

using SurveyToGo.Logic;


namespace SurveyToGo.Builder.Controls
{
    public partial class CustomButtonEdit : UserControl
    {
        public CustomButtonEdit()
        {
            InitializeComponent();
        }

        private void chkBG_CheckedChanged(object sender, EventArgs e)
        {
            cpBg.Enabled = chkBG.Checked;
        }

        private void chkFG_CheckedChanged(object sender, EventArgs e)
        {
            cpFg.Enabled = chkFG.Checked;
        }

        private void chkCaption_CheckedChanged(object sender, EventArgs e)
        {
            txtCaption.Enabled = chkCaption.Checked;
        }


        /// <summary>
        /// Group box title, so each instance can be labelled for the button it edits.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string BtnName
        {
            get { return groupBox1.Text; }
            set { groupBox1.Text = value; }
        }
        public void SetCustomButton(WebInstanceProp.CustomButton inButton)
        {
            // One condition is assigned to both Checked and Enabled and then tested; an empty
            // color leaves the box unchecked, and the picker keeps its previous color.
            if (cpBg.Enabled = chkBG.Checked = inButton.BackColor != System.Drawing.Color.Empty)
            {
                cpBg.Color = inButton.BackColor;
            }
            if (cpFg.Enabled = chkFG.Checked = inButton.ForeColor != System.Drawing.Color.Empty)
            {
                cpFg.Color = inButton.ForeColor;
            }
            // A null caption unchecks the box; otherwise the caption is trimmed, as
            // GetCustomButton trims it again on the way out.
            if (txtCaption.Enabled = chkCaption.Checked = (inButton.Caption != null))
            {
                txtCaption.Text = inButton.Caption.Trim();
            }
        }

        /// <summary>
        /// Every field of ioButton is overwritten, so an unchecked box clears a value the button
        /// had before.
        /// </summary>
        public void GetCustomButton(WebInstanceProp.CustomButton ioButton)
        {
            if (chkBG.Checked)
            {
                ioButton.BackColor = cpBg.Color;
            }
            else
            {
                ioButton.BackColor = System.Drawing.Color.Empty;
            }
            if (chkFG.Checked)
            {
                ioButton.ForeColor = cpFg.Color;
            }
            else
            {
                ioButton.ForeColor = System.Drawing.Color.Empty;
            }
            if (chkCaption.Checked)
            {
                ioButton.Caption = txtCaption.Text.Trim();
            }
            else
            {
                ioButton.Caption = null;
            }
        }

        private void CustomButtonEdit_Load(object sender, EventArgs e)
        {

        }
    }
}

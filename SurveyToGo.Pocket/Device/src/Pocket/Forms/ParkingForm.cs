/*
 * A white user control shown between surveys: Init picks one of two fixed messages for the label,
 * the layout handler keeps the button centred at the bottom with the label filling the space above
 * it, and a click on the button is passed on to subscribers of StartNewSurveyClick. The
 * constructor must run InitializeComponent first, because Init and the layout handler both use the
 * controls it creates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SurveyToGo.Pocket.Forms
{
    public class ParkingForm : UserControl
    {
        public event EventHandler StartNewSurveyClick;
        protected const string kSurveyCompleted = "Survey completed successfully and was sent to the server.\r\nClick on the button below to conduct a new survey";
        protected const string kSurveyCanceled = "Survey was cancelled and was not sent to the server.\r\nClick on the button below to conduct a new survey";

        private System.ComponentModel.IContainer components;
        private Label lblMessage;
        private Button btnNewSurvey;
        
        public ParkingForm()
        {
            InitializeComponent();
        }
        public enum eMessageType
        {
            Completed,
            Canceled
        }
        /// <summary>
        /// Any value outside the two enum members, such as a cast integer, clears the label.
        /// </summary>
        public void Init(eMessageType inMessageType) // Completed / Canceled
        {
            switch(inMessageType)
            {
                case eMessageType.Completed:
                    lblMessage.Text = kSurveyCompleted;
                    break;
                case eMessageType.Canceled:
                    lblMessage.Text = kSurveyCanceled;
                    break;
                default:
                    lblMessage.Text = string.Empty;
                    break;
            }

        }
        private void ParkingForm_Layout(object sender, LayoutEventArgs e)
        {          
            // With the designer size 232x150 and a 75x25 button, the button lands at x 116-37=79
            // and y 150-25-3=122, so the label becomes 229 wide and 119 tall.
            int newButtonStartX = this.Width / 2 - btnNewSurvey.Width / 2;
            int newButtonStartY = this.Height - btnNewSurvey.Height - 3;

            btnNewSurvey.Left = newButtonStartX;
            btnNewSurvey.Top = newButtonStartY;

            lblMessage.Width = this.Width - 3;
            lblMessage.Height = btnNewSurvey.Top - 3;
        }

        private void btnNewSurvey_Click(object sender, EventArgs e)
        {
            // If no handler is attached, the click does nothing.
            if (StartNewSurveyClick != null)
            {
                StartNewSurveyClick(this, EventArgs.Empty);
            }
        }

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
            this.lblMessage = new Label();
            this.btnNewSurvey = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.lblMessage.Location = new Point(3, 3);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(226, 71);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Survey completed successfully and was sent to the server. click on the button below to conduct a new survey";
            this.lblMessage.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnNewSurvey
            // 
            this.btnNewSurvey.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNewSurvey.FlatStyle = FlatStyle.Flat;
            this.btnNewSurvey.Location = new Point(79, 124);
            this.btnNewSurvey.Name = "btnNewSurvey";
            this.btnNewSurvey.Size = new Size(75, 25);
            this.btnNewSurvey.TabIndex = 1;
            this.btnNewSurvey.Text = "New Survey";
            this.btnNewSurvey.UseVisualStyleBackColor = true;
            this.btnNewSurvey.Click += new EventHandler(this.btnNewSurvey_Click);
            // 
            // ParkingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.btnNewSurvey);
            this.Controls.Add(this.lblMessage);
            this.Name = "ParkingForm";
            this.Size = new Size(232, 150);
            this.Layout += new LayoutEventHandler(this.ParkingForm_Layout);
            this.ResumeLayout(false);
        }
    }
}

/*
 * A form that places an organization operation control panel above an operation grid. The grid
 * stays empty of wiring until MyInit links the panel to it with a provider.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonControls;
using EVVAVEL.OperatorConsole.Operations;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    public class OrganizationOperations : Form
    {
        /// <summary>
        /// InitializeComponent never creates this container, so it stays null and Dispose only
        /// calls the base.
        /// </summary>
        private IContainer components;
        private OrgOperationControlPanel ctrlPanel;
        private OperationGridV2 opGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is anchored on all sides and resizes with the form; the control panel keeps its
        /// fixed size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganizationOperations));
            this.ctrlPanel = new EVVAVEL.OperatorConsole.OrgOperationControlPanel();
            this.opGrid = new EVVAVEL.OperatorConsole.OperationGridV2();
            this.SuspendLayout();
            // 
            // ctrlPanel
            // 
            this.ctrlPanel.Location = new System.Drawing.Point(0, 0);
            this.ctrlPanel.Name = "ctrlPanel";
            this.ctrlPanel.Size = new System.Drawing.Size(785, 205);
            this.ctrlPanel.TabIndex = 0;
            // 
            // opGrid
            // 
            this.opGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opGrid.Location = new System.Drawing.Point(12, 211);
            this.opGrid.Name = "opGrid";
            this.opGrid.Size = new System.Drawing.Size(766, 327);
            this.opGrid.TabIndex = 1;
            // 
            // OrganizationOperations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 550);
            this.Controls.Add(this.opGrid);
            this.Controls.Add(this.ctrlPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OrganizationOperations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Organization Operations";
            this.ResumeLayout(false);

        }

        public OrganizationOperations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call after construction; the control panel receives the grid with the current row
        /// selection and grouping modes.
        /// </summary>
        public void MyInit(ALVATRAProvider inAPI)
        {
            // The selection and grouping modes are read from GenUtils on each call, not stored by
            // this form.
            ctrlPanel.MyInit(inAPI, opGrid, GenUtils.GetFullRowSelectionMode(), GenUtils.GetGroupByMode());            
        }
    }
}

namespace EVVAVEL.OperatorConsole
{
    partial class HeaderItemsGrid
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            ( ( System.ComponentModel.ISupportInitialize )this ).BeginInit();
            this.SuspendLayout();
            this.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.HeaderItemsGrid_CellContentClick );
            ( ( System.ComponentModel.ISupportInitialize )this ).EndInit();
            this.ResumeLayout( false );
        }
    }
}

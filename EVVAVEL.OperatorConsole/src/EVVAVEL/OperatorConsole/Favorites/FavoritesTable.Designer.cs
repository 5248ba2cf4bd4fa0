namespace EVVAVEL.OperatorConsole.Favorites
{
    partial class FavoritesTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FavoritesTable));
            this.tblFavorites = new System.Windows.Forms.TableLayoutPanel();
            this.pConatiner = new System.Windows.Forms.Panel();
            this.pEmptyfavorites = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pConatiner.SuspendLayout();
            this.pEmptyfavorites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tblFavorites
            // 
            this.tblFavorites.AutoSize = true;
            this.tblFavorites.ColumnCount = 3;
            this.tblFavorites.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblFavorites.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tblFavorites.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tblFavorites.Location = new System.Drawing.Point(16, 52);
            this.tblFavorites.Name = "tblFavorites";
            this.tblFavorites.RowCount = 1;
            this.tblFavorites.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tblFavorites.Size = new System.Drawing.Size(740, 200);
            this.tblFavorites.TabIndex = 0;
            // 
            // pConatiner
            // 
            this.pConatiner.AutoScroll = true;
            this.pConatiner.Controls.Add(this.tblFavorites);
            this.pConatiner.Controls.Add(this.pEmptyfavorites);
            this.pConatiner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pConatiner.Location = new System.Drawing.Point(0, 0);
            this.pConatiner.Name = "pConatiner";
            this.pConatiner.Size = new System.Drawing.Size(759, 286);
            this.pConatiner.TabIndex = 1;
            // 
            // pEmptyfavorites
            // 
            this.pEmptyfavorites.Controls.Add(this.pictureBox1);
            this.pEmptyfavorites.Controls.Add(this.label2);
            this.pEmptyfavorites.Controls.Add(this.label1);
            this.pEmptyfavorites.Location = new System.Drawing.Point(200, 200);
            this.pEmptyfavorites.Name = "pEmptyfavorites";
            this.pEmptyfavorites.Size = new System.Drawing.Size(511, 80);
            this.pEmptyfavorites.TabIndex = 1;
            this.pEmptyfavorites.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(478, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.Location = new System.Drawing.Point(22, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "located on the toolbar";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(22, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(438, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "To add your favorties tabs  to here just click on the Add To Favorites Icon";
            // 
            // FavoritesTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pConatiner);
            this.Name = "FavoritesTable";
            this.Size = new System.Drawing.Size(759, 286);
            this.pConatiner.ResumeLayout(false);
            this.pConatiner.PerformLayout();
            this.pEmptyfavorites.ResumeLayout(false);
            this.pEmptyfavorites.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblFavorites;
        private System.Windows.Forms.Panel pConatiner;
        private System.Windows.Forms.Panel pEmptyfavorites;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}

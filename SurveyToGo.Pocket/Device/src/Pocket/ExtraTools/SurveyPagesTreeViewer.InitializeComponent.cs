/*
 * Builds the control's layout: a tree view filling the space below a menu strip, an image list
 * loaded from resources whose positions the tree nodes use as icon indexes, and two icon-only menu
 * items with Ctrl+P and Ctrl+Q shortcuts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.ExecuteEngines;
using System.Drawing;

namespace SurveyToGo.Pocket.ExtraTools
{
    public partial class SurveyPagesTreeViewer
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeViewSurveyPages;
        private System.Windows.Forms.ImageList MyImageList;
        private System.Windows.Forms.MenuStrip menuEmuTree;
        private System.Windows.Forms.ToolStripMenuItem mnuGotoPage;
        private System.Windows.Forms.ToolStripMenuItem mnuGotoQuestion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyPagesTreeViewer));
            this.treeViewSurveyPages = new System.Windows.Forms.TreeView();
            this.MyImageList = new System.Windows.Forms.ImageList(this.components);
            this.menuEmuTree = new System.Windows.Forms.MenuStrip();
            this.mnuGotoPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGotoQuestion = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmuTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewSurveyPages
            // 
            this.treeViewSurveyPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewSurveyPages.HideSelection = false;
            this.treeViewSurveyPages.ImageIndex = 0;
            this.treeViewSurveyPages.ImageList = this.MyImageList;
            this.treeViewSurveyPages.Location = new System.Drawing.Point(0, 24);
            this.treeViewSurveyPages.Name = "treeViewSurveyPages";
            this.treeViewSurveyPages.SelectedImageIndex = 0;
            this.treeViewSurveyPages.Size = new System.Drawing.Size(197, 311);
            this.treeViewSurveyPages.TabIndex = 0;
            this.treeViewSurveyPages.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewSurveyPages_NodeMouseDoubleClick);
            // 
            // MyImageList
            // 
            this.MyImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MyImageList.ImageStream")));
            this.MyImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MyImageList.Images.SetKeyName(0, "survey.ico");
            this.MyImageList.Images.SetKeyName(1, "Page.ico");
            this.MyImageList.Images.SetKeyName(2, "QuestionAmerican.ico");
            this.MyImageList.Images.SetKeyName(3, "Chapter.ico");
            this.MyImageList.Images.SetKeyName(4, "SelectedPage.ico");
            this.MyImageList.Images.SetKeyName(5, "QuestionNumeric.ico");
            this.MyImageList.Images.SetKeyName(6, "QuestionFreeText.ico");
            this.MyImageList.Images.SetKeyName(7, "QuestionMSelect.ico");
            this.MyImageList.Images.SetKeyName(8, "QuestionRating.ico");
            this.MyImageList.Images.SetKeyName(9, "QuestionScale.ico");
            this.MyImageList.Images.SetKeyName(10, "QuestionMatrix.ico");
            this.MyImageList.Images.SetKeyName(11, "QuestionMTopics.ico");
            this.MyImageList.Images.SetKeyName(12, "QuestionDateTime.ico");
            this.MyImageList.Images.SetKeyName(13, "QuestionCounter.ico");
            this.MyImageList.Images.SetKeyName(14, "QuestionStopers.ico");
            this.MyImageList.Images.SetKeyName(15, "QuestionExpression.ico");
            this.MyImageList.Images.SetKeyName(16, "MultiText");
            this.MyImageList.Images.SetKeyName(17, "MultiNumeric");
            this.MyImageList.Images.SetKeyName(18, "Multimedia");
            // 
            // menuEmuTree
            // 
            this.menuEmuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGotoPage,
            this.mnuGotoQuestion});
            this.menuEmuTree.Location = new System.Drawing.Point(0, 0);
            this.menuEmuTree.Name = "menuEmuTree";
            this.menuEmuTree.Size = new System.Drawing.Size(197, 24);
            this.menuEmuTree.TabIndex = 1;
            this.menuEmuTree.Text = "menuStrip1";
            // 
            // mnuGotoPage
            // 
            this.mnuGotoPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuGotoPage.Image = ((System.Drawing.Image)(resources.GetObject("mnuGotoPage.Image")));
            this.mnuGotoPage.Name = "mnuGotoPage";
            this.mnuGotoPage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.mnuGotoPage.Size = new System.Drawing.Size(28, 20);
            this.mnuGotoPage.ToolTipText = "Goto page";
            this.mnuGotoPage.Click += new System.EventHandler(this.mnuGotoPage_Click);
            // 
            // mnuGotoQuestion
            // 
            this.mnuGotoQuestion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuGotoQuestion.Image = ((System.Drawing.Image)(resources.GetObject("mnuGotoQuestion.Image")));
            this.mnuGotoQuestion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuGotoQuestion.Name = "mnuGotoQuestion";
            this.mnuGotoQuestion.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.mnuGotoQuestion.Size = new System.Drawing.Size(28, 20);
            this.mnuGotoQuestion.ToolTipText = "Goto question";
            this.mnuGotoQuestion.Click += new System.EventHandler(this.mnuGotoQuestion_Click);
            // 
            // SurveyPagesTreeViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewSurveyPages);
            this.Controls.Add(this.menuEmuTree);
            this.Name = "SurveyPagesTreeViewer";
            this.Size = new System.Drawing.Size(197, 335);
            this.menuEmuTree.ResumeLayout(false);
            this.menuEmuTree.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}

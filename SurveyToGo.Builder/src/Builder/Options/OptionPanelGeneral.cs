/*
 * Builds the "General" page of the builder's options dialog. LoadOptions copies the autocomplete
 * flag, cache size, auto-backup interval and RTF-editor flag from OptionsMgr into the controls.
 * SaveOptions writes the same four values back. Until LoadOptions runs, the controls show their
 * designer defaults. Toggling autocomplete enables or disables the cache-size slider and its
 * labels. The clear-cache button asks the user to confirm before it clears the cache.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.RegistryServices;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Options
{
	public class OptionPanelGeneral : SurveyToGo.Builder.Options.OptionPanelBase
	{
		private System.Windows.Forms.Label labelTrackVal;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TrackBar trackBarCacheSize;
		private System.Windows.Forms.Button buttonClearCache;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown UpDownAutoBackup;
		private System.Windows.Forms.Label labelCacheSize;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkAutoComplete;
		private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkShowRtf;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OptionPanelGeneral()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		    // The checkbox is hidden but still loaded and saved, so ShowRTFEditor keeps its stored
		    // value.
		    chkShowRtf.Visible = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelTrackVal = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBarCacheSize = new System.Windows.Forms.TrackBar();
            this.buttonClearCache = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.UpDownAutoBackup = new System.Windows.Forms.NumericUpDown();
            this.labelCacheSize = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkAutoComplete = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkShowRtf = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCacheSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownAutoBackup)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTrackVal
            // 
            this.labelTrackVal.AutoSize = true;
            this.labelTrackVal.Enabled = false;
            this.labelTrackVal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelTrackVal.Location = new System.Drawing.Point(216, 96);
            this.labelTrackVal.Name = "labelTrackVal";
            this.labelTrackVal.Size = new System.Drawing.Size(19, 13);
            this.labelTrackVal.TabIndex = 123;
            this.labelTrackVal.Text = "40";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Location = new System.Drawing.Point(168, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 13);
            this.label9.TabIndex = 122;
            this.label9.Text = "Minutes.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(8, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 118;
            this.label5.Text = "Survey";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(16, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 117;
            this.label6.Text = "Auto Backup Every";
            // 
            // trackBarCacheSize
            // 
            this.trackBarCacheSize.AutoSize = false;
            this.trackBarCacheSize.Enabled = false;
            this.trackBarCacheSize.LargeChange = 20;
            this.trackBarCacheSize.Location = new System.Drawing.Point(104, 72);
            this.trackBarCacheSize.Maximum = 200;
            this.trackBarCacheSize.Minimum = 10;
            this.trackBarCacheSize.Name = "trackBarCacheSize";
            this.trackBarCacheSize.Size = new System.Drawing.Size(240, 28);
            this.trackBarCacheSize.TabIndex = 126;
            this.trackBarCacheSize.TickFrequency = 10;
            this.trackBarCacheSize.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarCacheSize.Value = 40;
            this.trackBarCacheSize.ValueChanged += new System.EventHandler(this.trackBarCacheSize_ValueChanged);
            // 
            // buttonClearCache
            // 
            this.buttonClearCache.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonClearCache.Location = new System.Drawing.Point(248, 40);
            this.buttonClearCache.Name = "buttonClearCache";
            this.buttonClearCache.Size = new System.Drawing.Size(88, 23);
            this.buttonClearCache.TabIndex = 124;
            this.buttonClearCache.Text = "Clear Cache";
            this.buttonClearCache.Click += new System.EventHandler(this.buttonClearCache_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(8, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 120;
            this.label4.Text = "AutoComplete";
            // 
            // UpDownAutoBackup
            // 
            this.UpDownAutoBackup.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.UpDownAutoBackup.Location = new System.Drawing.Point(120, 128);
            this.UpDownAutoBackup.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.UpDownAutoBackup.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpDownAutoBackup.Name = "UpDownAutoBackup";
            this.UpDownAutoBackup.ReadOnly = true;
            this.UpDownAutoBackup.Size = new System.Drawing.Size(42, 20);
            this.UpDownAutoBackup.TabIndex = 130;
            this.UpDownAutoBackup.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // labelCacheSize
            // 
            this.labelCacheSize.AutoSize = true;
            this.labelCacheSize.Enabled = false;
            this.labelCacheSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCacheSize.Location = new System.Drawing.Point(40, 72);
            this.labelCacheSize.Name = "labelCacheSize";
            this.labelCacheSize.Size = new System.Drawing.Size(64, 13);
            this.labelCacheSize.TabIndex = 125;
            this.labelCacheSize.Text = "Cache &Size:";
            // 
            // groupBox5
            // 
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(48, 112);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(336, 8);
            this.groupBox5.TabIndex = 114;
            this.groupBox5.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(80, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(308, 8);
            this.groupBox1.TabIndex = 116;
            this.groupBox1.TabStop = false;
            // 
            // checkAutoComplete
            // 
            this.checkAutoComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkAutoComplete.Location = new System.Drawing.Point(24, 40);
            this.checkAutoComplete.Name = "checkAutoComplete";
            this.checkAutoComplete.Size = new System.Drawing.Size(218, 24);
            this.checkAutoComplete.TabIndex = 119;
            this.checkAutoComplete.Tag = "ComboAutoComplete";
            this.checkAutoComplete.Text = "&Use inline AutoComplete in ComboBoxes";
            this.checkAutoComplete.CheckedChanged += new System.EventHandler(this.checkAutoComplete_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(16, 176);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(376, 8);
            this.groupBox4.TabIndex = 1001;
            this.groupBox4.TabStop = false;
            // 
            // chkShowRtf
            // 
            this.chkShowRtf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowRtf.Location = new System.Drawing.Point(17, 195);
            this.chkShowRtf.Name = "chkShowRtf";
            this.chkShowRtf.Size = new System.Drawing.Size(218, 24);
            this.chkShowRtf.TabIndex = 1002;
            this.chkShowRtf.Tag = "ComboAutoComplete";
            this.chkShowRtf.Text = "Use RTF Editor (and not HTML)";
            // 
            // OptionPanelGeneral
            // 
            this.Controls.Add(this.chkShowRtf);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.labelTrackVal);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.trackBarCacheSize);
            this.Controls.Add(this.buttonClearCache);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.UpDownAutoBackup);
            this.Controls.Add(this.labelCacheSize);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkAutoComplete);
            this.Name = "OptionPanelGeneral";
            this.Size = new System.Drawing.Size(576, 424);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCacheSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownAutoBackup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Public Members

		public override void LoadOptions()
		{
			// The checkbox starts unchecked, so a stored true raises CheckedChanged and enables
			// the slider. A stored false leaves the slider disabled as the designer set it.
			checkAutoComplete.Checked = OptionsMgr.AutoComplete;
			// TrackBar.Value throws ArgumentOutOfRangeException outside the designer range of 10
			// to 200, so a stored 5 would fail here.
			trackBarCacheSize.Value = OptionsMgr.MaxCacheSize;
			// The designer limits this to 1 through 120. A stored value outside that range throws
			// like the slider above.
			UpDownAutoBackup.Value = OptionsMgr.AutoBackupInterval;
            chkShowRtf.Checked = OptionsMgr.ShowRTFEditor;
		}

		public override void SaveOptions()
		{
			OptionsMgr.AutoComplete = checkAutoComplete.Checked;
			OptionsMgr.MaxCacheSize = trackBarCacheSize.Value;
			OptionsMgr.AutoBackupInterval = UpDownAutoBackup.Value;
            OptionsMgr.ShowRTFEditor = chkShowRtf.Checked;
		}

		public override string PageName
		{
			get { return "General"; }
		}
		#endregion

		#region Private Methods
		private void checkAutoComplete_CheckedChanged(object sender, System.EventArgs e)
		{
			// One flag drives the slider and both of its labels together.
			trackBarCacheSize.Enabled = checkAutoComplete.Checked;
			labelCacheSize.Enabled = checkAutoComplete.Checked;
			labelTrackVal.Enabled = checkAutoComplete.Checked;
		}

		private void trackBarCacheSize_ValueChanged(object sender, System.EventArgs e)
		{
			labelTrackVal.Text = trackBarCacheSize.Value.ToString();
		}

		private void buttonClearCache_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			result = MessageBox.Show(this, "Are you sure you want to clear the cache?\nNOTE: This operation can not be undo.\n", "SurveyToGo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// The cache is cleared only on Yes. No leaves it untouched and shows no message.
			if(result == DialogResult.Yes)
			{
				RegServices.ClearCache();
				MessageBox.Show(this, "Cache Cleared!", "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		#endregion
	}
}

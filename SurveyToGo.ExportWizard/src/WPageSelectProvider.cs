/*
 * Runs the wizard page that lists export providers found as assemblies in the shared providers
 * folder, keeping those that fit the export type and are available and visible. On Next it stores
 * the chosen provider in the shared ExportInfo and rebuilds the pages from index 3. That rebuild
 * adds a file-select page or the provider's own export page, plus optional property and
 * results-options pages. Back navigation removes those pages again.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using SurveyToGo.RegistryServices;

namespace SurveyToGo.ExportWizard
{
	public class WPageSelectProvider : Lorbenix.UILib.Wizard.WizPage
	{
		/// <summary>
		/// Set by the selection handler and cleared each time the page is entered going forward.
		/// While it is null, Next stays disabled.
		/// </summary>
		protected ProviderItem mSelectedProviderItem;
		private System.Windows.Forms.ListView listViewProviders;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imgListProvidersLarge;
		private System.Windows.Forms.ImageList imgListProvidersSmall;
		private System.Windows.Forms.Label labelNoProviders;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label label1;
		protected ExportInfo mExportInfo;
        /// <summary>
        /// Created once and reused, so that OnBeforeShow can remove it by reference when the user
        /// comes back.
        /// </summary>
        protected ResultsOptionsPage mResultsOptionsPage;

		public WPageSelectProvider(ExportInfo inExportInfo)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			mExportInfo = inExportInfo;
            mResultsOptionsPage = new ResultsOptionsPage(mExportInfo);
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WPageSelectProvider));
			this.listViewProviders = new System.Windows.Forms.ListView();
			this.imgListProvidersLarge = new System.Windows.Forms.ImageList(this.components);
			this.imgListProvidersSmall = new System.Windows.Forms.ImageList(this.components);
			this.labelNoProviders = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewProviders
			// 
			this.listViewProviders.Dock = DockStyle.Fill; 
			this.listViewProviders.HideSelection = false;
			this.listViewProviders.LargeImageList = this.imgListProvidersLarge;
			this.listViewProviders.Location = new System.Drawing.Point(16, 16);
			this.listViewProviders.MultiSelect = false;
			this.listViewProviders.Name = "listViewProviders";
			this.listViewProviders.Size = new System.Drawing.Size(448, 152);
			this.listViewProviders.SmallImageList = this.imgListProvidersSmall;
			this.listViewProviders.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewProviders.TabIndex = 0;
			this.listViewProviders.View = System.Windows.Forms.View.List;
			this.listViewProviders.DoubleClick += new System.EventHandler(this.listViewProviders_DoubleClick);
			this.listViewProviders.SelectedIndexChanged += new System.EventHandler(this.listViewProviders_SelectedIndexChanged);
			// 
			// imgListProvidersLarge
			// 
			this.imgListProvidersLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListProvidersLarge.ImageSize = new System.Drawing.Size(32, 32);
			this.imgListProvidersLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListProvidersLarge.ImageStream")));
			this.imgListProvidersLarge.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgListProvidersSmall
			// 
			this.imgListProvidersSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListProvidersSmall.ImageSize = new System.Drawing.Size(16, 16);
			this.imgListProvidersSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListProvidersSmall.ImageStream")));
			this.imgListProvidersSmall.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelNoProviders
			// 
			this.labelNoProviders.AutoSize = true;
			this.labelNoProviders.BackColor = System.Drawing.SystemColors.Window;
			this.labelNoProviders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNoProviders.Location = new System.Drawing.Point(61, 72);
			this.labelNoProviders.Name = "labelNoProviders";
			this.labelNoProviders.Size = new System.Drawing.Size(359, 17);
			this.labelNoProviders.TabIndex = 1;
			this.labelNoProviders.Text = "Sorry, no available export providers for this kind of operation.";
			this.labelNoProviders.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(16, 168);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 48);
			this.panel1.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(32, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(370, 18);
			this.label1.TabIndex = 5;
			this.label1.Text = "Select the provider you want to use to export the data.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// labelInfo
			// 
			this.labelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInfo.Location = new System.Drawing.Point(0, 0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.TabIndex = 0;
			// 
			// WPageSelectProvider
			// 
			this.Controls.Add(this.labelNoProviders);
			this.Controls.Add(this.listViewProviders);
			this.Controls.Add(this.panel1);
			this.DockPadding.All = 16;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Header = "Choose Provider:";
			this.Name = "WPageSelectProvider";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override void OnBeforeShow(Lorbenix.UILib.Wizard.NavDirection Direction)
		{
			if(Direction == Lorbenix.UILib.Wizard.NavDirection.Forward)
			{
				// Forward entry rebuilds the list from scratch. A provider chosen earlier is
				// reselected inside DecideAndAdd by matching names.
				listViewProviders.Clear();
				mSelectedProviderItem = null;
				
				LoadProviders();
				if(listViewProviders.Items.Count == 0)
					labelNoProviders.Show();
				else
				{
					labelNoProviders.Hide();
					Wizard.Pages.Add(new WPageFileSelect(mExportInfo));
				}

				// If nothing ended up selected after loading, Next is disabled until the user
				// picks an item.
				if(mSelectedProviderItem == null)
					Wizard.NextEnabled = false;
			}
			else if(Direction == Lorbenix.UILib.Wizard.NavDirection.Back)
			{
                Wizard.Pages.Remove(mResultsOptionsPage);
				// With the shared results page removed, a count above four means a provider page
				// still sits at index 3, and it is dropped.
				if(Wizard.Pages.Count > 4)
                    Wizard.Pages.RemoveAt(3);

				Wizard.NextEnabled = true;
			}
			base.OnBeforeShow (Direction);
		}

		public override void OnNext()
		{
            try
            {
                if (mExportInfo.Provider != mSelectedProviderItem)
                {
                    // Worked case with three pages before: the Add puts the export page at index
                    // 3. The property page inserted at 3 pushes it to 4. The results page inserted
                    // at 3 then ends up first, giving results, property, export.
                    mExportInfo.SetProvider(mSelectedProviderItem.Provider);
                    if (Wizard.Pages.Count > 3)
                        Wizard.Pages.RemoveAt(3);

                    if (mExportInfo.Provider.UsesDefaultFileSave)
                        Wizard.Pages.Add(new WPageFileSelect(mExportInfo));
                    else
                        Wizard.Pages.Add(mExportInfo.Provider.GetExportPage(mExportInfo.ExportProps));

                    if (mExportInfo.Provider.HasPropertyPage)
                    {
                        Lorbenix.UILib.Wizard.WizPage page = mExportInfo.Provider.GetPropPage(mExportInfo.ExportProps);
                        Wizard.Pages.Insert(3, page);
                    }

                    // Results and combined exports add the results-options page when the provider
                    // supports it. Survey-only exports never do.
                    switch (mExportInfo.ExportType)
                    {
                        case ExportTypes.eetResult:
                            if (mExportInfo.Provider.SupportsResultsOptions)
                                Wizard.Pages.Insert(3, mResultsOptionsPage);
                            break;
                        case ExportTypes.eetBoth:
                            if (mExportInfo.Provider.SupportsResultsOptions)
                                Wizard.Pages.Insert(3, mResultsOptionsPage);
                            break;
                        case ExportTypes.eetSurvey:
                            break;
                    }
                }
                // Runs after the rebuild, so the wizard advances over the updated page list.
                base.OnNext();
            }
            catch (Exception e)
            {
                // Any exception from the rebuild or navigation is caught and discarded.
                e.ToString();
            }
		}

		public override void OnBack()
		{
			// Drops the page at index 3 only when exactly four pages exist.
			if(Wizard.Pages.Count == 4)
				Wizard.Pages.RemoveAt(3);
			
			base.OnBack();
		}

		private void LoadProviders()
		{				
			try
			{
                // Scans the folder given by RegServices, keeping files whose names start with
                // "BuiltIn" or "Export_" and whose extension is exactly ".dll".
                string fileName = RegServices.GetCommonStoringPath(eCommonPaths.Providers);
				string[] files = System.IO.Directory.GetFiles(fileName);

				foreach(string assemblyFileName in files)
				{
					string fileValue = System.IO.Path.GetFileName(assemblyFileName);
					string fileeExt = System.IO.Path.GetExtension(assemblyFileName);

					if(fileValue.StartsWith("BuiltIn") || fileValue.StartsWith("Export_"))
					{
						if(fileeExt == ".dll")
						{
							// LoadFrom sits outside the inner try. An assembly that fails to load
							// is caught by the outer catch, which ends the whole scan.
							System.Reflection.Assembly assm = System.Reflection.Assembly.LoadFrom(assemblyFileName);
							try
							{		
								Type[] types = assm.GetTypes();		
								foreach(Type t in types)
								{
									// Types are matched by the interface's simple name. A type
									// whose cast or construction fails is skipped, and the loop
									// continues.
									if(t.GetInterface(typeof(IExportProvider).Name) != null)
									{
										try
										{
											IExportProvider provider = (IExportProvider)assm.CreateInstance(t.FullName);
											DecideAndAdd(provider);
										}
										catch (Exception e)
										{
											e.ToString();
										}
									}
								}
							}
							catch
							{
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}
		}

		/// <summary>
		/// An export type of results needs SupportsResults, surveys needs SupportsSurveys, and both
		/// needs both flags. UserVisible is read only when that check passed. If reading it throws,
		/// canUse stays true.
		/// </summary>
		private void DecideAndAdd(IExportProvider inProvider)
		{
			bool canUse = false;
			
			switch(mExportInfo.ExportType)
			{
                case ExportTypes.eetResult:
					if(inProvider.SupportsResults)
						canUse = true;
					break;
                case ExportTypes.eetSurvey:
					if(inProvider.SupportsSurveys)
						canUse = true;
					break;
                case ExportTypes.eetBoth:
					if(inProvider.SupportsSurveys && inProvider.SupportsResults)
						canUse = true;
					break;
			}

			try
			{
				if(canUse)
					canUse = inProvider.UserVisible;
			}
			catch{}

			// Accepted providers live on in their list items. Rejected ones are disposed
			// immediately.
			if(inProvider.IsAvailable && canUse != false)
			{
				ProviderItem item = new ProviderItem(inProvider, listViewProviders);
                listViewProviders.Items.Add(item);
				// The earlier provider is matched by name, ignoring case.
				if(mExportInfo.Provider != null && string.Compare(mExportInfo.Provider.ProviderName, inProvider.ProviderName, true) == 0)
					item.Selected = true;
			}
			else
			{
				inProvider.Dispose();
			}
		}

		private void listViewProviders_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listViewProviders.SelectedItems.Count > 0)
			{
				mSelectedProviderItem = (ProviderItem)listViewProviders.SelectedItems[0];
				Wizard.NextEnabled = true;
			}
			else
				Wizard.NextEnabled = false;
		}

		private void listViewProviders_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click acts as Next only when exactly one item is selected.
			if(listViewProviders.SelectedItems.Count == 1)
				OnNext();
		}


	}

	public class ProviderItem : System.Windows.Forms.ListViewItem
	{
		protected IExportProvider mProvider;


		public ProviderItem(IExportProvider inProvider, ListView inListView)
		{
			mProvider = inProvider;
			Text = mProvider.ProviderName;
			// Without any provider image, the item uses index 0. Otherwise it points at the last
			// image in the list matching the current view: the large list for LargeIcon, the small
			// list for every other view.
			if(mProvider.LargeImage == null && mProvider.SmallImage == null)
				ImageIndex = 0;
			else
			{
				if(mProvider.SmallImage != null)
					inListView.SmallImageList.Images.Add(mProvider.SmallImage);
				else
					inListView.LargeImageList.Images.Add(mProvider.LargeImage);

				if(mProvider.LargeImage != null)
					inListView.LargeImageList.Images.Add(mProvider.LargeImage);
				else
					inListView.SmallImageList.Images.Add(mProvider.SmallImage);

				if(inListView.View == System.Windows.Forms.View.LargeIcon)
					ImageIndex = inListView.LargeImageList.Images.Count - 1;
				else
					ImageIndex = inListView.SmallImageList.Images.Count - 1;

			}

		}

		public IExportProvider Provider 
		{
			get{return mProvider;}
			set{mProvider = value;}
		}
	}
}

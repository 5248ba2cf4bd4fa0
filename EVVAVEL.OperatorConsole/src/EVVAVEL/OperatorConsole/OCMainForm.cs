using System;
using System.Drawing;
using System.Windows.Forms;
using ALVATRA;
using Lorbenix.CoolTabControl;
using STG.CommonControls.UI;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's main window: the tree on the left, the selected node's pane (list, panel or
	/// tabs) on the right.
	/// </summary>
	public class OCMainForm : Form
	{
		private ALVATRAProvider mProvider;
		private ToolStrip mToolStrip;
		private ToolStripButton mNewButton;
		private ToolStripButton mTabsButton;
		private SplitContainer mSplit;
		private Panel mCustomPanel;
		private FATabStrip mTabStrip;
		private SnappyListView mListView;
		private ImageList mImageList;
		private TabManager mTabManager;
		private TALTALORSnappyTreeView mTree;

		public OCMainForm(ALVATRAProvider inProvider)
		{
			mProvider = inProvider;
			InitializeComponent();
		}

		public TALTALORSnappyTreeView Tree
		{
			get { return mTree; }
		}

		private void InitializeComponent()
		{
			Text = "SurveyToGo Management Console - " + mProvider.Organization;
			Size = new Size(1000, 700);
			StartPosition = FormStartPosition.CenterScreen;

			mImageList = new ImageList();
			mImageList.ImageSize = new Size(16, 16);
			// Blank placeholder pictures (the console's icons are not in the tree), one per image ID.
			Color[] colors = { Color.Goldenrod, Color.Gold, Color.SteelBlue, Color.SeaGreen, Color.MediumPurple, Color.IndianRed, Color.Teal, Color.Olive };
			foreach (eImageID index in Enum.GetValues(typeof(eImageID)))
			{
				Bitmap picture = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(picture))
				{
					g.FillRectangle(new SolidBrush(colors[(int)index % colors.Length]), 2, 2, 12, 12);
				}
				mImageList.Images.Add(picture);
			}

			mToolStrip = new ToolStrip();
			mNewButton = new ToolStripButton("New");
			mNewButton.Click += new EventHandler(mNewButton_Click);
			mToolStrip.Items.Add(mNewButton);
			// The right pane shows either the selected node's list or view (panels) or the open tabs.
			mTabsButton = new ToolStripButton("Tabs");
			mTabsButton.CheckOnClick = true;
			mTabsButton.CheckedChanged += new EventHandler(mTabsButton_CheckedChanged);
			mToolStrip.Items.Add(mTabsButton);
			ToolStripButton lSettingsButton = new ToolStripButton("Settings...");
			lSettingsButton.Click += new EventHandler(mSettingsButton_Click);
			mToolStrip.Items.Add(lSettingsButton);
			// The favourites' hint (FavoritesTable) names this button: it keeps the selected tab in the settings' FavoriteTabs.
			ToolStripButton lFavoritesButton = new ToolStripButton("Add To Favorites");
			lFavoritesButton.Click += new EventHandler(mFavoritesButton_Click);
			mToolStrip.Items.Add(lFavoritesButton);

			mSplit = new SplitContainer();
			mSplit.Dock = DockStyle.Fill;
			mSplit.SplitterDistance = 300;
			mCustomPanel = new Panel();
			mCustomPanel.Dock = DockStyle.Fill;
			mSplit.Panel2.Controls.Add(mCustomPanel);

			mTabStrip = new FATabStrip();
			mTabStrip.Dock = DockStyle.Fill;
			mTabStrip.ControlAdded += new ControlEventHandler(mTabStrip_ControlAdded);
			mListView = new SnappyListView();
			mTabManager = new TabManager(mTabStrip);
			GlobalTabCreatorCommon.Instance.TabManager = mTabManager;
			mTree = new TALTALORSnappyTreeView(this, mTabStrip, mListView, mImageList, mCustomPanel, mTabManager);
			mSplit.Panel1.Controls.Add(mTree);

			Controls.Add(mSplit);
			Controls.Add(mToolStrip);
		}

		/// <summary>Tabs mode: double clicking a node opens its tab, and the pane shows the tabs (as the tree's Init places them).</summary>
		private void mTabsButton_CheckedChanged(object sender, EventArgs e)
		{
			mTree.RightPaneMode = mTabsButton.Checked ? SnappyTreeView.eRightPaneMode.Tabs : SnappyTreeView.eRightPaneMode.Panels;
			mCustomPanel.Controls.Clear();
			if (mTabsButton.Checked)
			{
				mCustomPanel.Controls.Add(mTabStrip);
			}
			else if (mTree.SelectedNode != null)
			{
				// Back to panels: the selected node draws its pane again.
				TreeNode selected = mTree.SelectedNode;
				mTree.SelectedNode = null;
				mTree.SelectedNode = selected;
			}
		}

		/// <summary>"New …": the selected node makes the item the button names (NewItemManager), as its own menu does.</summary>
		private void mNewButton_Click(object sender, EventArgs e)
		{
			SnappyNode lNode = mTree.SelectedSnappy;
			if (lNode != null && NewItemManager.Instance.CurrentItem.HasValue)
			{
				lNode.DoNewAction(NewItemManager.Instance.CurrentItem.Value);
			}
		}

		/// <summary>"Add To Favorites": the selected tab (its title, data and picture) joins the user's favourites (the Favorites node).</summary>
		private void mFavoritesButton_Click(object sender, EventArgs e)
		{
			FATabStripItem lTab = mTabStrip.SelectedTab as FATabStripItem;
			TabManager.IInnerTab lInner = mTabManager.GetInnerTab(lTab);
			if (lInner == null)
			{
				return;
			}
			System.Xml.Serialization.XmlSerializer lSerializer = new System.Xml.Serialization.XmlSerializer(typeof(TALTALORFavorites.TALTALORFavoritesData));
			string lSaved = Properties.Settings.Default.FavoriteTabs;
			TALTALORFavorites.TALTALORFavoritesData lData = string.IsNullOrEmpty(lSaved) ? new TALTALORFavorites.TALTALORFavoritesData { Tabs = new TALTALORFavorites.FavoriteTab[0] } : (TALTALORFavorites.TALTALORFavoritesData)lSerializer.Deserialize(new System.IO.StringReader(lSaved));
			System.IO.MemoryStream lImage = new System.IO.MemoryStream();
			using (Bitmap lPicture = new Bitmap(Math.Max(lTab.Width, 1), Math.Max(lTab.Height, 1)))
			{
				lTab.DrawToBitmap(lPicture, new Rectangle(Point.Empty, lPicture.Size));
				lPicture.Save(lImage, System.Drawing.Imaging.ImageFormat.Png);
			}
			lData.AddTab(mProvider.LocalUser.Name, lTab.Text, lInner.GetTabData(), lImage.ToArray());
			System.IO.StringWriter lWriter = new System.IO.StringWriter();
			lSerializer.Serialize(lWriter, lData);
			Properties.Settings.Default.FavoriteTabs = lWriter.ToString();
			Properties.Settings.Default.Save();
		}

		/// <summary>"Settings...": the console's settings (TALTALORSettings) in a property grid; OK saves them, Cancel drops the changes.</summary>
		private void mSettingsButton_Click(object sender, EventArgs e)
		{
			using (Form lDialog = new Form())
			{
				lDialog.Text = "Settings";
				lDialog.Size = new Size(520, 560);
				lDialog.StartPosition = FormStartPosition.CenterParent;
				PropertyGrid lGrid = new PropertyGrid();
				lGrid.Dock = DockStyle.Fill;
				lGrid.SelectedObject = new TALTALORSettings();
				Button lOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
				Button lCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
				Panel lButtons = new Panel { Height = 30, Dock = DockStyle.Bottom };
				lButtons.Controls.Add(lOK);
				lButtons.Controls.Add(lCancel);
				lDialog.Controls.Add(lGrid);
				lDialog.Controls.Add(lButtons);
				lDialog.AcceptButton = lOK;
				lDialog.CancelButton = lCancel;
				if (lDialog.ShowDialog(this) == DialogResult.OK)
				{
					Properties.Settings.Default.Save();
				}
				else
				{
					Properties.Settings.Default.Reload();
				}
			}
		}

		/// <summary>A tab opened while the pane shows panels (a node's verb): the pane turns to the tabs.</summary>
		private void mTabStrip_ControlAdded(object sender, ControlEventArgs e)
		{
			if (!mTabsButton.Checked)
			{
				mTabsButton.Checked = true;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			mSplit.SplitterDistance = 300;
			try
			{
				NewItemManager.Instance.Init(mNewButton);
				mTree.Init();
				mTree.Fill(mProvider);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "SurveyToGo Management Console Error");
			}
		}
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.WebServices;

namespace SurveyToGo.Builder
{
	public class TreeViewBrands : TreeView
	{
		protected Brands mBrands = new Brands();
		protected Brand mSelectedBrand = new Brand();
		protected bool mSendAfterSelect = true;
		protected Label lblLoading = new Label();
		private System.Windows.Forms.Timer timerBrandsReady;

		private System.ComponentModel.IContainer components;

		# region Events...
		public delegate void ErrorEventHandler(string inErrMsg);
		public delegate void NoParamsEventHandler();

		public event EventHandler Ready;
		public event ErrorEventHandler Error;

		protected void OnReady()
		{
			if (Ready != null)
				Ready(this,EventArgs.Empty);
		}

		protected void OnError(string inErrMsg)
		{
			lblLoading.Text = "Error!";
			if (Error != null)
				Error(inErrMsg);
		}

		#endregion

		# region Properties...
		public Brand SelectedBrand
		{
			get { return mSelectedBrand; }
		}

		public int BrandID
		{
			get { return mSelectedBrand.BrandID; }
			set
			{
				mSelectedBrand = new Brand() {BrandID = value};
				// Every org is scanned, so if the ID occurs more than once the last match wins.
				foreach(OrgNode orgNode in this.Nodes)
				{
					foreach(BrandNode brandNode in orgNode.Nodes) 
					{
						if(brandNode.Brand.BrandID==value) 
						{
							this.SelectedNode = brandNode;
						}
					}
					// Falls back to the org's first child, the "No Brand" node Rebuild puts first;
					// this throws if an org has no children.
					if(this.SelectedNode==null) 
						this.SelectedNode = orgNode.Nodes[0];
				}
				if(this.SelectedNode is BrandNode)
					mSelectedBrand = ((BrandNode)this.SelectedNode).Brand;
			}
		}
		#endregion

		# region Initialization
		public TreeViewBrands()
		{
		}

		public void Init(int inBrandID, Control inParent)
		{
			lblLoading.Parent = inParent;
			lblLoading.BackColor = this.BackColor;
			lblLoading.Visible = true;
			lblLoading.Location = new Point(Location.X + 4, Location.Y + 4);
			lblLoading.Text = "Loading...";
			lblLoading.BringToFront();

			AsyncCallback cb = new AsyncCallback(OnGotBrandsFromWS);

			try
			{
				if(this.Handle == IntPtr.Zero)
					CreateControl();

				// The async call returns at once; Rebuild runs later from OnGotBrandsFromWS. The
				// service object is passed as state so the callback can call EndGetBrands on it.
				DBMain.Service.BeginGetBrands(-1,cb,DBMain.Service);
				// Stored after the call starts; Rebuild reads it to restore the selection.
				mSelectedBrand.BrandID = inBrandID;
			}
			catch(Exception ex)
			{
				OnError(ex.Message);
			}
		}

		public void OnGotBrandsFromWS(IAsyncResult result)
		{
			SurveyToGo.WebServices.Services.DBMain.WSDBMain wsDBMain	= (SurveyToGo.WebServices.Services.DBMain.WSDBMain)result.AsyncState;
			// This callback runs off the UI thread, so the tree is rebuilt through Invoke below.
			// An exception from EndGetBrands is reported through OnError.
			DataSet dsBrands					= null;
			try
			{
				dsBrands						= wsDBMain.EndGetBrands(result);
			}
			catch (Exception ex)
			{
				mSelectedBrand.BrandID = -1;
				OnError(ex.Message);
				return;
			}

			if(dsBrands != null)
			{
				//populate our members
				mBrands.LoadFromDataSet(dsBrands,true);

				try
				{
					this.Invoke(new NoParamsEventHandler(Rebuild));
				}
				catch (Exception ex)
				{
					// On failure the selection is reset to -1 so a later Rebuild selects the first
					// node.
					mSelectedBrand.BrandID = -1;
					OnError(ex.Message);
				}
			}
			else
			{
				mSelectedBrand.BrandID = -1;
				OnError(string.Empty);
			}
				
		}

		public void OnBrandsReady()
		{
		}
		#endregion

		#region Branding Management...
		public void CreateBrand()
		{
			Organization org = null;
			try
			{
				// Try from a brand node
				org = ((BrandNode)SelectedNode).Parent.Org;
			}
			catch
			{
			}
			if(org!=null)
			{
				// Only possible when a brand node is selected; selecting an org node makes the
				// cast throw, leaving org null so nothing happens.
				BrandingForm frmBranding			= new BrandingForm( new Brand() {OrgID = org.ID.ToString(), OrgName = org.mOrganizationName} );

				if(frmBranding.ShowDialog()==DialogResult.OK)
				{
					mBrands.Add(frmBranding.Brand);
					Rebuild();
					BrandID = frmBranding.Brand.BrandID;
				}
			}
		}

		/// <summary>
		/// Edits the brand info of the currently selected brand.
		/// If no specific brand is selected, the user is asked to select one.
		/// If a brand is selected, it will pass that brand to the branding form to populate the fields
		/// and rebuild the tree after the user saves the brand.
		/// </summary>
		public void EditBrand()
		{
			// If there is a specific brand selected...
			if(this.BrandID!=0) 
			{
				// Bring up the edit form for the selected brand
				BrandingForm frmBranding = new BrandingForm(mSelectedBrand);
                
				if(frmBranding.ShowDialog()==DialogResult.OK)
				{
					int brandID				= frmBranding.Brand.BrandID;
					((BrandNode)(SelectedNode)).Brand		= frmBranding.Brand;
					// Selection moves away from the edited node before Rebuild clears the nodes,
					// and is then restored by ID.
					SelectedNode = Nodes[0];
					Rebuild();
					BrandID = brandID;
				}
				//make sure the node's brand is the most up-to-date
				((BrandNode)(SelectedNode)).Brand = frmBranding.Brand;
			}
			else
			{
				MessageBox.Show(this,"Please select a specific brand.","SurveyToGo");
			}
		}

		/// <summary>
		/// Removes the currently selected brand
		/// </summary>
		public void RemoveBrand()
		{
			if(this.BrandID!=0)
			{
				// A false result is turned into an exception chosen from the auth header flags.
				if(DBMain.Service.DeleteBrand(this.BrandID))
				{
					//make sure it doesn't stay around and cause us problems later
					mBrands.Remove(mSelectedBrand);
					// -1 makes the following Rebuild select the first org's "No Brand" node.
					mSelectedBrand.BrandID = -1;

					//update our tree
					this.Rebuild();
				}
				else
				{
					if (DBMain.AuthInfoHeader.NotAuthorized)
					{
						// If the user isn't authorized, don't log out, just go back to the main screen
						// and let the user choose a different organization.
						throw new AuthFailedException("You are not authorized to delete brands from this organization");
					}
					else if(DBMain.AuthInfoHeader.NotLoggedin)
					{
						throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
					}
					else
					{
						throw new Exception("Could not remove brand");
					}
				}
			}
			else
			{
				MessageBox.Show(this,"Please select a specific brand.","SurveyToGo");
			}
		}
		#endregion
		
		#region Tree management
		// This function clears out the entire list of brand nodes and rebuilds the tree
		// from the current collection of brandings
		public void Rebuild()
		{
			Nodes.Clear();

			// Add the brands
			OrgNode lastOrg = new OrgNode(new Organization());
			foreach(Brand brand in mBrands)
			{
				// Orgs are grouped by comparing only with the previous brand, so brands must
				// arrive ordered by org or one org gets several nodes.
				if(lastOrg.Org.ID.ToString()!=brand.OrgID)
				{
					
					// OrgID must be a valid Guid string, or the Guid constructor throws.
					lastOrg = new OrgNode(new Organization() {ID = new Guid(brand.OrgID), mOrganizationName = brand.OrgName});
					this.Nodes.Add(lastOrg);

					// Add "No Brand" as the first item for each org
					Brand aBrand			= new Brand();
					aBrand.Name				= "No Brand";
					lastOrg.Nodes.Add(new BrandNode(aBrand));
				}
				lastOrg.Nodes.Add(new BrandNode(brand));
			}
			// If no brands were created, make a dummy brand
			if(mBrands.Count==0) 
			{
				// With no brands, the tree still shows the user's own org with a "No Brand" node,
				// so Nodes[0].Nodes[0] below exists.
				lastOrg = new OrgNode(new Organization() {ID = new Guid(DBMain.OrgID), mOrganizationName = DBMain.UserInfo.Organization});
				this.Nodes.Add(lastOrg);

				// Add "No Brand" as the first item for each org
				Brand aBrand			= new Brand();
				aBrand.Name				= "No Brand";
				lastOrg.Nodes.Add(new BrandNode(aBrand));
			}
			ExpandAll();

			// Set the selected node to none or to the brand as specified by the question node
			if(mSelectedBrand.BrandID > 0)
			{
				// Setting BrandID reselects the node; OnAfterSelect then replaces mSelectedBrand
				// with the node's Brand instance.
				this.BrandID = mSelectedBrand.BrandID;
				// Make sure the current brand is in sync with the brand specified by the node
				mSelectedBrand = ((BrandNode)SelectedNode).Brand;
			}
			else
			{
				this.SelectedNode = Nodes[0].Nodes[0];
			}

			lblLoading.Visible = false;
			OnReady();
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			// Set the brand

			if(SelectedNode is BrandNode) 
				mSelectedBrand = ((BrandNode)SelectedNode).Brand;
			else
				mSelectedBrand = new Brand();
			
			base.OnAfterSelect(e);
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit (e);
		}

		#endregion

		#region designer management
		private void InitializeComponent()
		{
			this.components		= new System.ComponentModel.Container();
			this.timerBrandsReady = new System.Windows.Forms.Timer(this.components);
			this.timerBrandsReady.Interval = 1000;
			this.timerBrandsReady.Tick += new EventHandler(timerBrandsReady_Tick);
		}
		#endregion

		#region Key management
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
		}
		#endregion

		private void timerBrandsReady_Tick(object sender, EventArgs e)
		{
		}
	}

	public class BrandNode : TreeNode
	{
		protected Brand mBrand;
		
		public BrandNode(Brand inBrand) { this.Brand =  inBrand; }

		public new OrgNode Parent						{ get { return (OrgNode)base.Parent; } }

		public new TreeViewBrands TreeView				{ get { return (TreeViewBrands)base.TreeView; } }

		public Brand Brand
		{
			get { return mBrand; }
			set
			{
				mBrand = value;
				UpdateNode();
			}
		}
		public void UpdateNode() { this.Text = mBrand.Name; }
	}

	public class OrgNode : TreeNode
	{
		protected Organization mOrg;
		
		public OrgNode(Organization inOrg) 
		{ 
			mOrg = inOrg;
			UpdateNode();
		}

		public Organization Org
		{
			get { return mOrg; }
			set
			{
				mOrg = value;
				UpdateNode();
			}
		}
		public void UpdateNode() { this.Text = mOrg.mOrganizationName; }
	}

}

/*
 * A tree node with no children whose right pane shows the user's favourite tabs. The favourites
 * are kept as XML text in the FavoriteTabs setting. ShowCustomGUI deserializes that text into a
 * TALTALORFavoritesData and hands its Tabs to a FavoritesTable docked in the pane. The node offers
 * no verbs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.SMC.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// The user's favourite tabs.
	/// </summary>
	public class FavoritesNode : SnappyNode
	{
		public FavoritesNode()
		{
			this.Text = "Favorites";
			this.ImageIndex = (int)eImageID.Favorites;
			this.SelectedImageIndex = (int)eImageID.Favorites;
		}

		public override string ID
		{
			get { return "Favorites"; }
		}

		public override SnappyNode[] CreateInitialList()
		{
			// The list is always empty, which matches HasChildren returning false.
			List<SnappyNode> nodes = new List<SnappyNode>();

			return nodes.ToArray();
		}

		public override bool HasChildren()
		{
			return false;
		}

		public override eSnappyShowMode ShowMode
		{
			get { return eSnappyShowMode.eCustom; }
		}

		/// <summary>The right pane: the user's favourite tabs (FavoritesTable), as the settings' FavoriteTabs keep them.</summary>
		public override void ShowCustomGUI(Panel inPanel)
		{
			Favorites.FavoritesTable lTable = new Favorites.FavoritesTable();
			lTable.Dock = DockStyle.Fill;
			inPanel.Controls.Add(lTable);
			string lSaved = Properties.Settings.Default.FavoriteTabs;
			// An empty or missing setting passes null to SetFavorites and skips deserializing.
			// Otherwise the whole string must be valid XML for TALTALORFavoritesData, or
			// XmlSerializer throws here.
			lTable.SetFavorites(string.IsNullOrEmpty(lSaved) ? null : ((TALTALORFavorites.TALTALORFavoritesData)new System.Xml.Serialization.XmlSerializer(typeof(TALTALORFavorites.TALTALORFavoritesData)).Deserialize(new System.IO.StringReader(lSaved))).Tabs);
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void RefreshNode()
		{
			SnappyTree.IWasRefreshed(this);
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			// There are no verbs: this returns null and the available-verb table is empty, so
			// DoVerb has nothing to handle.
			return null;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable();
		}

		public override void DoVerb(int inID)
		{
		}
	}
}

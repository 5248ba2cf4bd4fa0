// Stand-in for the remote SO server: the data of a location hierarchy (its locations, one row per
// location of each level), kept in the stand-in's store; the names its translation tables give are
// shown when asked (SOMain.Translations.cs).
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using SOServices.Services.SOMain;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kHierarchyData = "HierarchyData";

		/// <summary>Replaces the hierarchy's locations with these rows, in their order (parents before their children; rows marked deleted are dropped).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateHierarchyData(int inHierarchyID, HiearchyDataWire[] inHierarchyData, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kHierarchy, account.OrgID, inHierarchyID))
					return NoHierarchy;
				List<HiearchyDataWire> rows = new List<HiearchyDataWire>();
				foreach (HiearchyDataWire row in inHierarchyData ?? new HiearchyDataWire[0])
					if (row != null && !row.Deleted)
					{
						row.HierarchyID = inHierarchyID;
						rows.Add(row);
					}
				SOStore.Put(connection, kHierarchyData, account.OrgID, inHierarchyID, inHierarchyID, null, rows.ToArray());
				return null;
			});
		}

		/// <summary>
		/// The hierarchy's locations; with inWithTranslation a location whose level and code the translation table
		/// names gets the name given there. No user is limited to part of a hierarchy here, so no user rows.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetHierarchyData(int inHierarchyID, bool inWithTranslation, Guid inProjectID, out HiearchyDataWire[] outHierarchyData, out string outErrors, out UserHierarchyWire[] outUserHierarchyWire)
		{
			HiearchyDataWire[] rows = null;
			bool ok = Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kHierarchy, account.OrgID, inHierarchyID))
					return NoHierarchy;
				rows = SOStore.Get<HiearchyDataWire[]>(connection, kHierarchyData, account.OrgID, inHierarchyID) ?? new HiearchyDataWire[0];
				if (inWithTranslation)
					foreach (HiearchyDataWire row in rows)
						row.LocationName = TranslatedName(connection, account.OrgID, inHierarchyID, row.HierarchyItemID, row.LocationCode.ToString()) ?? row.LocationName;
				return null;
			});
			outHierarchyData = rows;
			outUserHierarchyWire = ok ? new UserHierarchyWire[0] : null;
			return ok;
		}

		/// <summary>The values of one level (item) of the hierarchy: each location code once, with its (translated) name.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetHierarchyColumnData(int inItemID, int inHierarchyID, out HierarchyColumnDataWire[] outData, out string outErrors)
		{
			List<HierarchyColumnDataWire> values = new List<HierarchyColumnDataWire>();
			bool ok = Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kHierarchy, account.OrgID, inHierarchyID))
					return NoHierarchy;
				foreach (HiearchyDataWire row in SOStore.Get<HiearchyDataWire[]>(connection, kHierarchyData, account.OrgID, inHierarchyID) ?? new HiearchyDataWire[0])
					if (row.HierarchyItemID == inItemID && !values.Exists(v => v.ValueID == row.LocationCode))
					{
						HierarchyColumnDataWire value = new HierarchyColumnDataWire();
						value.ItemID = inItemID;
						value.HierarchyID = inHierarchyID;
						value.ValueID = row.LocationCode;
						value.Value = TranslatedName(connection, account.OrgID, inHierarchyID, inItemID, row.LocationCode.ToString()) ?? row.LocationName;
						values.Add(value);
					}
				return null;
			});
			outData = ok ? values.ToArray() : null;
			return ok;
		}
	}
}

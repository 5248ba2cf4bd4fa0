/*
 * Holds the location tree of one hierarchy as root nodes with children, plus column data arrays
 * per hierarchy item. The tree is built either from a flat wire array, optionally filtered by a
 * user's allowed paths, or from a DataTable whose rows each carry values for every level.
 * CreateHierarchyDataArray flattens it back to wires. Lookups walk the tree by location values,
 * and BuildTranslationTables gets or creates translation entities per level through the provider
 * and gathers the raw grouped rows into one table.
 */
using System;
using System.Collections.Generic;

using System.Data;
using SOServices.Services.SOMain;

namespace ALVATRA
{
	public class SOLocationHierarchy
	{
		private SOHierarchy mHierarchy;
        /// <summary>
        /// Both dictionaries are keyed by hierarchy item ID and filled through the internal
        /// setters; a getter for an unknown ID throws KeyNotFoundException, and setting the same ID
        /// twice throws ArgumentException.
        /// </summary>
        private Dictionary<int, SOHieararchyColumnData[]> mExtraItems;
        private Dictionary<int, SOHieararchyColumnData[]> mOrderedItems;
        /// <summary>
        /// Root nodes only; deeper nodes are attached to their parents.
        /// </summary>
        private List<SOLocationHierarchyDataItem> mChildrens;

		public SOLocationHierarchy(SOHierarchy inHierarchy)
		{
			this.mHierarchy = inHierarchy;
			this.mChildrens = new List<SOLocationHierarchyDataItem>();
            mExtraItems = new Dictionary<int, SOHieararchyColumnData[]>();
            mOrderedItems = new Dictionary<int, SOHieararchyColumnData[]>();
		}

        public SOHieararchyColumnData[] GetOrderedItemData(int inItemID)
		{
			return mOrderedItems[inItemID];
		}
        internal void SetOrderedItem(int inItemID, SOHieararchyColumnData[] inData)
        {
            mOrderedItems.Add(inItemID, inData);
        }

		public SOHieararchyColumnData[] GetExtraItemData(int inItemID) 
		{ 
			return mExtraItems[inItemID];
		}
		internal void SetExtraItem(int inItemID, SOHieararchyColumnData[] inData)
		{
			mExtraItems.Add(inItemID, inData);
		}





		/// <summary>
		/// Returns a new array on each call, so changing the array does not change the tree.
		/// </summary>
		public SOLocationHierarchyDataItem[] Childrens {get{return this.mChildrens.ToArray();}}

		public int HierarchyID {get{return this.mHierarchy.ID;}}

		public SOHierarchy Hierarchy {get{return mHierarchy;}}

		/// <summary>
		/// Load the Hierarchy tree from the flat DataArray provided
		/// </summary>
		internal bool LoadFromDataArray(bool inJustMark, HiearchyDataWire[] inData, UserHierarchyDataWire[][] inUserWires)
		{
			int i=0;
			bool bRet = false;
			SOLocationHierarchyDataItem oSoHierarchyDataItem;
			HiearchyDataWire oIDW;
            bool bIgnoreItem = false;
            UserHierarchyDataWire[][] dUWii = null;
            List<UserHierarchyDataWire[]> loUserWires = new List<UserHierarchyDataWire[]>();

			
			// Each pass takes one top-level entry, then passes the array, the entry's ID and the
			// index by ref to the new node's own LoadFromDataArray, so that call can read further
			// entries and advance i; the loop resumes wherever it leaves i.
			while (i < inData.Length)
			{
				oIDW = inData[i];
				oSoHierarchyDataItem = new SOLocationHierarchyDataItem(this,null,this.mHierarchy.GetByID(oIDW.HierarchyItemID),oIDW);
                if (inUserWires != null)    // mean that user can only see a subset of the tree
                {
                    dUWii = null;
                    loUserWires.Clear();
                    // CheckUserHieararchy fills loUserWires, whose contents go down to the node's
                    // loader as dUWii; a false result hides the item.
                    bIgnoreItem = !SOLocationHierarchyDataItem.CheckUserHieararchy(inUserWires,loUserWires, oSoHierarchyDataItem);
                    dUWii = loUserWires.ToArray();
                }
                // In mark mode every top-level item is kept and flagged visible or hidden;
                // otherwise hidden items are left out. The node's loader below runs either way,
                // with bIgnoreItem passed in.
                if (inJustMark || !bIgnoreItem)
                {
                    oSoHierarchyDataItem.SetMarked(!bIgnoreItem);
                    this.mChildrens.Add(oSoHierarchyDataItem);
                }
				i++;
				oSoHierarchyDataItem.LoadFromDataArray(inJustMark,bIgnoreItem,mHierarchy,
                                                        inData, oIDW.ID, ref i, dUWii);
				
				
			}
			bRet = mChildrens.Count >0;

			return bRet;
		}

		/// <summary>
		/// Follows a path of location values downward: inID[0] picks a root, inID[1] a child of it,
		/// and so on; e.g. {5, 12} returns the child valued 12 under the root valued 5. Any step
		/// without a match gives null, and when several siblings match the last one wins. An empty
		/// array throws on inID[0].
		/// </summary>
		public SOLocationHierarchyDataItem GetLocationHierarchyDataItemByValueID(int[] inID)
		{
			SOLocationHierarchyDataItem oRetVal = null;
			SOLocationHierarchyDataItem oTempItem = null;
			foreach (SOLocationHierarchyDataItem solhdi in mChildrens)
			{
				if (inID[0] == solhdi.LocationValueInt)
				{
					oTempItem = solhdi;
				}
			}
			bool bFound = true;
			if (oTempItem != null)
			{
				for (int i = 1; bFound && i < inID.Length; i++)
				{
					bFound = false;
					foreach (SOLocationHierarchyDataItem solhdi in oTempItem.Childrens)
					{
						if (inID[i] == solhdi.LocationValueInt)
						{
							oTempItem = solhdi;
							bFound = true;
						}
					}
				}

				if (bFound)
				{
					oRetVal = oTempItem;
				}				
			}            

			return oRetVal;
		}


		/// <summary>
		/// Searches the roots in order, depth-first, for the first node whose location value and
		/// hierarchy item ID both match, returning the level's location name and the node's
		/// location name joined by a space, or an empty string when nothing matches.
		/// </summary>
		public string GetLocationHierarchyDataNameByValueID(int inID, int inItemID)
		{
			string sRetVal = string.Empty;
		    SOLocationHierarchyDataItem oTempItem = null;
            if (mChildrens != null)
            {
                for (int i = 0; (oTempItem == null) && i < mChildrens.Count; i++)
                {
                    oTempItem = GetLocationHierarchyDataItembyValueID(inID, mChildrens[i], inItemID);
                }
            }
		    if (oTempItem != null)
		    {
                sRetVal = string.Format("{0} {1}", oTempItem.HierarchyItem.LocationName, oTempItem.LocationName);
		    }
					
                
				

			return sRetVal;
		}

		/// <summary>
		/// Pre-order search: a matching node is returned without visiting its children; otherwise
		/// children are tried in order until one subtree yields a match.
		/// </summary>
		private static SOLocationHierarchyDataItem GetLocationHierarchyDataItembyValueID(int inValueID, 
            SOLocationHierarchyDataItem inSolhdi, int inItemID)
		{
			SOLocationHierarchyDataItem solRet = null;
            if (inSolhdi.LocationValueInt == inValueID
                && inSolhdi.HierarchyItemID == inItemID)
            {
                solRet = inSolhdi;
            }
            else    if (!inSolhdi.HasNoChildren)
            {
                for (int i = 0; (solRet == null) && i < inSolhdi.Childrens.Length; i++)
                {
                    solRet = GetLocationHierarchyDataItembyValueID(inValueID, inSolhdi.Childrens[i], inItemID);
                }
            }
			return solRet;
			
		}


		internal bool CreateHierarchyDataArray(out List<HiearchyDataWire> outList)
		{
			bool bRet = false;
			outList = new List<HiearchyDataWire>();
			try
			{
				// iOrder starts at 1 and is passed by ref through every root, so whatever one
				// root's subtree leaves in it carries into the next root; roots get -1 as parent.
				// On an exception the result is false and entries already added stay in outList.
				int iOrder = 1; 
				foreach (SOLocationHierarchyDataItem loItem in Childrens)
				{
					loItem.AddChildrensToDataArray(outList, -1, ref iOrder, mHierarchy.ID, string.Empty);
				}
				bRet = true;
			}
			catch (System.Exception ex)
			{
				string s = ex.ToString();
			}

			return bRet;
		}

		internal bool BuildTree(DataTable inTable)
		{
			bool bRet = false;
			this.mChildrens.Capacity = 0;
            // loHelper holds the currently open node for each level, one slot per hierarchy level.
            List<SOLocationHierarchyDataItem> loHelper = new List<SOLocationHierarchyDataItem>();
            for (int i = 0; i < this.mHierarchy.Items.Length; i++)
            {
                loHelper.Add(null);
            }


			try
			{

				// A row opens a new node at each level where the open node is missing or Equals
				// with the row is false, and deeper slots are cleared so they get new nodes too.
				// E.g. rows (A,x), (A,y), (B,x) give A with children x and y, then B with x. Rows
				// sharing a branch need to be consecutive to land under one node. On an exception
				// the result is false with the tree built up to that row.
				foreach (DataRow dr in inTable.Rows)
				{		
						
					for (int i=0;i<this.mHierarchy.Items.Length;i++)	// structure level
					{
																
						if (loHelper[i] == null || !loHelper[i].Equals(dr))	// new branch - add it
						{
							if (i==0)		// root
							{
								loHelper[i] = new SOLocationHierarchyDataItem(this,null,this.mHierarchy.Items[i],dr);
								this.mChildrens.Add(loHelper[i]);

								for (int j=1;j<this.mHierarchy.Items.Length;j++)
								{
									loHelper[j] = null;
								}
							}
							else			// not root. we know the parents are the same - as they are not null
							{
								loHelper[i] = new SOLocationHierarchyDataItem(this,loHelper[i-1],this.mHierarchy.Items[i],dr);
								loHelper[i-1].AddChild(loHelper[i]);

								for (int j=i+1;j<this.mHierarchy.Items.Length;j++)
								{
									loHelper[j] = null;
								}
							}						
						}
						
					}

				}
				bRet = true;
			}
			catch (System.Exception ex)
			{
				string s = ex.ToString();
			}

			return bRet;

		}


		internal bool BuildTranslationTables(ALVATRAProvider inProv, DataSet inDS, out DataSet outDS, out string outError)
		{
			bool bRet = false;
			bool bAdd = true;
			DataTable loRawTable;
			DataTable loTargetTable = null;
			outError = string.Empty;
			outDS = null;
			try
			{
				outDS = new DataSet();
				int iLocationItem = -1;
				int iEntityType = -1;
				string sName = string.Empty;
				int iEntityID = -1;
				int iOffset = 0;
				loRawTable = null;
				loTargetTable = GetEmptyTranslationTable();

				// Existing translation data for this hierarchy is deleted before it is rebuilt.
				inProv.DeleteHierarchyTranslationTable(this.mHierarchy.ID, false, true, out outError);
				for (int i = 0; i < this.mHierarchy.Items.Length; i++)
				{
					iLocationItem = this.mHierarchy.Items[i].ID;
					// j is the entity type: 0 for the level's location, 1 for its person; a level
					// with an empty person name gets no new person entity.
					for (int j = 0; j < 2; j++)
					{
						bAdd = true;
						iEntityType = j;
						inProv.GetTranslationTableEntityIDByHierarchy(this.mHierarchy.ID, iLocationItem, iEntityType, out iEntityID, out outError); 
						// -1 means no entity exists yet, so one is created and its ID comes back
						// in iEntityID; bAdd then holds whether that creation succeeded.
						if (-1 == iEntityID)
						{
							if (j == 0)
							{
								sName = this.mHierarchy.Items[i].LocationName;
							}
							else
							{
								if (!string.IsNullOrEmpty(this.mHierarchy.Items[i].PersonName))
								{
									sName = this.mHierarchy.Items[i].PersonName;
								}
								else
								{
									bAdd = false;
								}
							}
							if (bAdd)
							{
								bAdd = inProv.AddNewTranslationTable(sName, Guid.Empty,
									this.mHierarchy.ID, iLocationItem, 
									iEntityType, out iEntityID, out outError);
							}
						}

						// Raw tables are named by position, two per level: level i uses Group_(2i)
						// for locations and Group_(2i+1) for persons, e.g. level 2 uses Group_4
						// and Group_5. A missing table is skipped.
						loRawTable = inDS.Tables["Group_" + ((i * 2) + j).ToString()];

						if ( bAdd && loRawTable != null )
						{
							// iEntityID goes into AddTransRows' inEntityType parameter and
							// iEntityType into its inItemType parameter.
							AddTransRows(loTargetTable, loRawTable.Rows, iEntityID, iLocationItem, iEntityType);
						}
					}
					// After the loop this is twice the level count, where the extra items' groups
					// begin; e.g. three levels put extra item 0 in Group_6. With no levels it
					// stays 0.
					iOffset = ((i + 1) * 2);
				}
				for (int i = 0; i < this.mHierarchy.ExtraItems.Length; i++)
				{
					bAdd = true;
					iLocationItem = this.mHierarchy.ExtraItems[i].ID;
					inProv.GetTranslationTableEntityIDByHierarchy(this.mHierarchy.ID, iLocationItem, 0, out iEntityID, out outError);
					if (iEntityID == -1)
					{
						sName = this.mHierarchy.ExtraItems[i].LocationName;
						bAdd = inProv.AddNewTranslationTable(sName, Guid.Empty,
							this.mHierarchy.ID, iLocationItem,
							0, out iEntityID, out outError);
					}

					loRawTable = inDS.Tables["Group_" + ((iOffset + i)).ToString()];
					if ( bAdd && loRawTable !=null)
					{
						AddTransRows(loTargetTable, loRawTable.Rows, iEntityID, iLocationItem, 0);
					}
				}
				outDS.Tables.Add(loTargetTable);
				bRet = true;
			}
			catch (System.Exception ex)
			{
				// outError gets the exception text and the result is false; outDS remains a
				// DataSet without the table. Each provider call overwrites outError, so only the
				// last one's message survives.
				outError = ex.ToString();
			}


			return bRet;
		}

		/// <summary>
		/// One target row per raw row: raw column 0 becomes the source value and column 1 the
		/// description; destination fields start empty, with ID 0 and Dirty false.
		/// </summary>
		private void AddTransRows(DataTable ioDT, DataRowCollection inRows, int inEntityType, int inItemID, int inItemType)
		{
			DataRow dr;
			foreach ( DataRow loRow in inRows )
			{
				dr = ioDT.NewRow();
				dr[(int)eTranslationColumns.SrcValue] = loRow[0];
				dr[(int)eTranslationColumns.EntityType] = inEntityType;
				dr[(int)eTranslationColumns.SrcDescription] = loRow[1] == null ? string.Empty : loRow[1];
				dr[(int)eTranslationColumns.ID] = 0;
				dr[(int)eTranslationColumns.DestValue] = string.Empty;
				dr[(int)eTranslationColumns.DestDescription] = string.Empty;
				dr[(int)eTranslationColumns.HierarchyID] = this.mHierarchy.ID;
				dr[(int)eTranslationColumns.HierarchyItemID] = inItemID;
				dr[(int)eTranslationColumns.HierarchyItemType] = inItemType;
				dr[(int)eTranslationColumns.Dirty] = false;
				ioDT.Rows.Add(dr);
			}
		}

		/// <summary>
		/// AddTransRows addresses these columns by the integer value of eTranslationColumns, so the
		/// add order has to follow the enum's numeric order.
		/// </summary>
		private DataTable GetEmptyTranslationTable()
		{
			DataTable loRetVal = new DataTable();
			loRetVal.Columns.Add(eTranslationColumns.SrcValue.ToString(), typeof(System.Int32) );
			loRetVal.Columns.Add(eTranslationColumns.EntityType.ToString(), typeof(System.Int32) );
			loRetVal.Columns.Add(eTranslationColumns.SrcDescription.ToString(), typeof(System.String) );
			loRetVal.Columns.Add(eTranslationColumns.ID.ToString(), typeof(System.Int32) );
			loRetVal.Columns.Add(eTranslationColumns.DestValue.ToString(), typeof(System.String) );
			loRetVal.Columns.Add(eTranslationColumns.DestDescription.ToString(), typeof(System.String) );
			loRetVal.Columns.Add(eTranslationColumns.HierarchyID.ToString(), typeof(System.Int32) );
			loRetVal.Columns.Add(eTranslationColumns.HierarchyItemID.ToString(), typeof(System.Int32) );
			loRetVal.Columns.Add(eTranslationColumns.HierarchyItemType.ToString(), typeof(System.Int32) );
			loRetVal.Columns.Add(eTranslationColumns.Dirty.ToString(), typeof(System.Boolean) );
			
			return loRetVal;
		}

        /// <summary>
        /// Only for an ordered level: gathers one entry per distinct location value at that level
        /// across the tree, keeping the first node met depth-first, then sorts with Array.Sort.
        /// Returns null for an unknown or unordered item, and an empty array when no node is at
        /// that level.
        /// </summary>
        public SOHieararchyColumnData[] GetColumnData(int inItemID)
        {
            SOHieararchyColumnData[] aoColumnData = null;

            SOHierarchyItem shi = this.Hierarchy.GetByID(inItemID);
            if (shi != null && shi.IsOrdered)
            {
                Dictionary<int, SOHieararchyColumnData> loDict = new Dictionary<int, SOHieararchyColumnData>();
                if (this.mChildrens != null)
                {
                    for (int i = 0; i < this.mChildrens.Count; i++)
                    {
                        GetColmnData(this.mChildrens[i], inItemID, loDict);
                    }
                }
                aoColumnData = new SOHieararchyColumnData[loDict.Count];
                loDict.Values.CopyTo(aoColumnData, 0);

                Array.Sort(aoColumnData);
            }

            return aoColumnData;
        }

        /// <summary>
        /// Nodes at the target level are collected and their subtrees are not searched.
        /// </summary>
        private static void GetColmnData(SOLocationHierarchyDataItem inSolhdi, int inItemID, Dictionary<int, SOHieararchyColumnData> ioDict)
        {
            if (inSolhdi.HierarchyItemID == inItemID)
            {
                if (!ioDict.ContainsKey(inSolhdi.LocationValueInt))
                {
                    ioDict.Add(inSolhdi.LocationValueInt, new SOHieararchyColumnData(inSolhdi));
                }

            }
            else if (!inSolhdi.HasNoChildren)
            {
                for (int i = 0; i < inSolhdi.Childrens.Length; i++)
                {
                    GetColmnData(inSolhdi.Childrens[i], inItemID, ioDict);
                }
            }
        }



		
	}
}

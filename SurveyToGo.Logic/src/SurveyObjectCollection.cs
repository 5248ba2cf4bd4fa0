/*
 * Supplies the shared storage logic for typed collections of survey objects. Subclasses name a
 * table and create empty members, and may give a row filter, sort order and comparer. Members are
 * written as rows of one DataTable per collection, whose columns come from a prototype member's
 * column names and types, and each member then saves its own nested collections. Loading reverses
 * this: it selects the filtered, sorted rows, fills new members column by column and recurses into
 * nested collections. XML loading reads member elements and sorts them when a comparer is given,
 * and Clone chains a save and a load through a temporary DataSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using SurveyToGo.Logic;

namespace SurveyToGo.Logic
{
    /// <summary>
    ///     Generic Collection Class
    /// </summary>
    public abstract class SurveyObjectCollection : CollectionBase
    {
        /// <summary>
        /// A prototype member, created on first use and used only to query column count, names,
        /// types and XML names.
        /// </summary>
        private SurveyObject mSurveyObject;

        protected abstract String GetTableName();

        protected abstract SurveyObject CreateNewObject();

        protected virtual String GetSelectStatment()
        {
            return null;
        }

        /// <summary>
        /// The three overloads fall through to the parameterless one, so a subclass can override
        /// whichever level of detail it needs. Null means no filter.
        /// </summary>
        protected virtual String GetSelectStatment(DataTable inTable)
        {
            return GetSelectStatment();
        }

        protected virtual String GetSelectStatment(DataTable inTable, bool inIgnoreInactives)
        {
            return GetSelectStatment(inTable);
        }

        protected virtual string GetSortStatement(DataTable inTable)
        {
            return null;
        }

        private SurveyObject SurveyObject
        {
            get
            {
                if (mSurveyObject == null)
                {
                    mSurveyObject = CreateNewObject();
                }
                return mSurveyObject;
            }
        }


        /// <summary>
        ///     Returns whether the specified object is in the collection
        /// </summary>
        public bool Contains(Object inItem)
        {
            return InnerList.Contains(inItem);
        }

        /// <summary>
        ///     Removes the specified object from the collection
        /// </summary>
        public void Remove(Object inItem)
        {
            InnerList.Remove(inItem);
        }

        /// <summary>
        ///     Returns the index of the specified object in the collection
        /// </summary>
        public int IndexOf(Object inItem)
        {
            return InnerList.IndexOf(inItem);
        }

        protected virtual DataTable CreateTable()
        {
            // Builds one column per member column, in index order, named and typed by the
            // prototype.
            DataTable lTable = new DataTable();
            int lCols = SurveyObject.GetNumOfCols();
            lTable.TableName = GetTableName();
            for (int i = 0; i < lCols; i++)
            {
                DataColumn lColumn = new DataColumn(SurveyObject.GetColumnName(i),
                                                    SurveyObject.GetColumnType(i));

                lTable.Columns.Add(lColumn);
            }
            return lTable;

        }
        
        public void SaveToXmlWriter(XmlWriter inWriter, string inElemName)
        {
            // The wrapper element is the member name plus "s", so members named Chapter sit inside
            // Chapters.
            inWriter.WriteStartElement(inElemName+ "s");
            foreach(SurveyObject lItem in InnerList)
            {
                inWriter.WriteStartElement(inElemName);
                lItem.SaveToXmlWriter(inWriter);
                inWriter.WriteEndElement();
            }
            inWriter.WriteEndElement();
        }

        public bool SaveToDataSet(ref DataSet ioDataSet)
        {
            return SaveToDataSet(ioDataSet, DataRowState.Added);
        }

        /// <summary>
        /// Used in HQ upload sync only to update the modified record
        /// </summary>
        public bool SaveToDataSetModified(ref DataSet ioDataSet)
        {
            return SaveToDataSet(ioDataSet, DataRowState.Modified);
        }

        protected virtual bool VerifyNames
        {
            get {return false;}
        }

        protected virtual string[] GetObjectColumnNames()
        {
            return null;
        }

        public bool SaveToDataSet(DataSet ioDataSet, DataRowState inState)
        {
            DataTable lTable;
            bool lResult = true;

            bool lModified = inState == DataRowState.Modified;
            bool lUnchanged = inState == DataRowState.Unchanged;

            // Reuses the table if another collection already added it, so rows from several
            // collections of the same type collect in one table.
            if (ioDataSet.Tables.Contains(GetTableName()))
            {
                lTable = ioDataSet.Tables[GetTableName()];
            }
            else
            {
                lTable = CreateTable();
                ioDataSet.Tables.Add(lTable);
            }

            if (lTable != null)
            {
                // lCols holds the member count, the number of rows to write.
                int lCols = Count;

                int lColCount = SurveyObject.GetNumOfCols();
                object[] lData = new object[lColCount];

                for (int lRow = 0; lRow < lCols; lRow++)
                {
                    // The buffer is shared across rows; Rows.Add copies its values into the new
                    // row.
                    Array.Clear(lData, 0, lData.Length);
                    SurveyObject lObject = (SurveyObject)InnerList[lRow];
                    // Each member's column reads are bracketed by BeforeSerialize and
                    // AfterSerialize.
                    lObject.BeforeSerialize();
                    for (int lCol = 0; lCol < lColCount; lCol++)
                    {
                        lData[lCol] = lObject.GetColumnData(lCol);
                    }
                    lObject.AfterSerialize();
                    DataRow lRowData = lTable.Rows.Add(lData);

                    // For Modified, AcceptChanges first makes the new row Unchanged. Writing the
                    // ItemArray again then marks it Modified, so the row carries Modified state
                    // instead of Added.
                    if (lModified)
                    {
                        lRowData.AcceptChanges();
                        lRowData.ItemArray = lData;
                    }

                    // Nested collections are saved right after their parent row, so child tables
                    // fill in parent order.
                    lObject.SaveNestedCollections(ref ioDataSet);
                }
                // For Unchanged, AcceptChanges runs on the whole table, so rows already there from
                // earlier saves also become Unchanged.
                if (lUnchanged)
                {
                    lTable.AcceptChanges();
                }
            }
            // lResult is never changed, so every path returns true.
            return lResult;
        }

        public bool LoadFromDataSet(DataSet inDataSet)
        {
            return LoadFromDataSet(inDataSet, false);
        }

        public bool LoadFromDataSet(DataSet inDataSet, bool inFullLoad)
        {
            return LoadFromDataSet(inDataSet, inFullLoad, false);
        }

        public virtual bool LoadFromDataSet(DataSet inDataSet, bool inFullLoad, bool inIgnoreInactives)
        {
            SurveyObject lObject;
            bool lResult = false;
            //Every version should support Loading
            if (inDataSet.Tables.Contains(GetTableName()))
            {
                DataRow[] lRows;
                string[] lObjectColumnNames = null;
               
                if (VerifyNames)
                {
                    lObjectColumnNames = GetObjectColumnNames();
                }
                DataTable lTable = inDataSet.Tables[GetTableName()];
                lResult = true;
                // Existing members are dropped only when the table is present. With no table, the
                // collection keeps its contents and the method returns true.
                InnerList.Clear();
                String lExpr = GetSelectStatment(lTable, inIgnoreInactives);
                string lSortStatement = GetSortStatement(lTable);
                
                // A null filter selects every row without sorting. An empty filter still goes
                // through Select with the sort.
                if (lExpr != null)
                {
                    if (lSortStatement != null)
                    {
                        lRows = lTable.Select(lExpr, lSortStatement);
                    }
                    else
                    {
                        lRows = lTable.Select(lExpr);
                    }
                }
                else
                {
                    lRows = lTable.Select();
                }

                int lRowCount = lRows.Length;
                // Positional loading covers only the columns both sides have: a 20-column table
                // and a 22-column member fill columns 0 to 19.
                int lColCount = Math.Min(lTable.Columns.Count, SurveyObject.GetNumOfCols());

                // The loop stops after the first row whose column load reports false, but that
                // row's member has already been added.
                for (int lRow = 0; lResult && lRow < lRowCount; lRow++)
                {
                    lObject = CreateNewObject();
                    lObject.BeforeDeSerialize();
                    if (lObjectColumnNames != null)
                    {
                        foreach (DataColumn lCol in lTable.Columns)
                        {
                            // With VerifyNames, table columns are matched to member indexes by
                            // name, so column order and extra columns do not matter. lResult is
                            // overwritten for each column, so only the last matched column decides
                            // whether loading continues.
                            int lIdx = Array.IndexOf(lObjectColumnNames, lCol.ColumnName);
                            if (lIdx != -1)
                            {
                                lResult = lObject.SetColumnData(lIdx, lRows[lRow][lCol]);
                            }
                        }
                    }
                    else
                    {
                        for (int lCol = 0; lResult && lCol < lColCount; lCol++)
                        {
                            lResult = lObject.SetColumnData(lCol, lRows[lRow][lCol]);
                        }
                    }
                    // The member is added before its nested collections load; those read their own
                    // tables from the same DataSet.
                    lObject.AfterDeSerialize();
                    List.Add(lObject);
                    //recursive call for nested collections
                    lObject.LoadNestedCollections(inDataSet, inFullLoad, inIgnoreInactives);
                }
            }
            else
            {
                 lResult = true; //Everythings ok..what happens when the table is empty? return an empty collection
            }
            
            return lResult;
        }


        protected internal virtual IComparer GetComparer()
        {
            return null;
        }

        public void LoadFromNestedXmlReader(XmlReader inReader)
        {

            SurveyObject lrObObject;
            // When a comparer is given, members are buffered and sorted before being appended.
            // ArrayList.Sort is not stable, so members that compare equal may come out in any
            // order.
            ArrayList lSortCollection = new ArrayList(); //this is not the best implementation
            IComparer lrComparer = GetComparer();
            
            lrObObject = CreateNewObject();
            string lObjName = lrObObject.GetXMLObjectName();
            string lObjDollection = lrObObject.GetXMLObjectCollectionName();
            string[] lNestedObjTokens = lrObObject.GetNestedElements();

            // Starts at the collection element if the reader is already on it, otherwise moves
            // forward to the next one. If none is found, nothing is loaded.
            if (inReader.Name == lObjDollection || inReader.ReadToFollowing(lObjDollection))
            {
                // Reading through a subtree keeps the member search from running past the end of
                // this collection element.
                XmlReader lrElemReader = inReader.ReadSubtree();
                bool lSerialized=false;
                while (lrElemReader.ReadToFollowing(lObjName))
                {
                    lSerialized = true;
                    lrObObject = CreateNewObject();
                    XmlReader lrObjReader = lrElemReader.ReadSubtree();
                    // Moves the object subtree onto its root element before handing it to the
                    // member.
                    lrObjReader.Read();
                    lrObObject.LoadFromNestedXmlReader(lrObjReader, lNestedObjTokens);
                    if (lrComparer == null)
                    {
                        // Members are appended to any existing ones; the collection is not cleared
                        // first.
                        List.Add(lrObObject);
                    }
                    else
                    {
                        lSortCollection.Add(lrObObject);
                    }
                }
                #region empty collection handling
                //this needs to be done because for example survey xml file may contain no objects in an objects collection
                //here we need to read the endelement tag so that another call to this function dosent read the same obj collection tag
                //which was the cause of accidental duplication of objects added because of multiple calls to this procedure various procedures
                if (!lSerialized)
                {
                    inReader.Read();
                }
                #endregion
                //sorting of objs in collection.
                if (lrComparer != null)
                {
                    lSortCollection.Sort(lrComparer);
                    foreach (SurveyObject lrObj in lSortCollection)
                    {
                        List.Add(lrObj);
                    }
                }
            }
        }
        
        public void LoadFromXmlReader(XmlReader inReader, string elemNames, bool inUseNames)
        {

            SurveyObject lrObObject=null;
            ArrayList lSortCollection = new ArrayList(); //this is not the best implementation
            IComparer lrComparer = GetComparer();
            // Reads every following element with this name to the end of the reader, with no
            // wrapper element and no clearing of existing members.
            while (inReader.ReadToFollowing(elemNames))
            {
                lrObObject = CreateNewObject();
                XmlReader lrElemReader = inReader.ReadSubtree();
                lrObObject.LoadFromXmlReader(lrElemReader, elemNames, inUseNames);
                if (lrComparer == null)
                {
                    List.Add(lrObObject);
                }
                else
                {
                    lSortCollection.Add(lrObObject);
                }
            }

            if (lrComparer != null)
            {
                lSortCollection.Sort(lrComparer);
                foreach (SurveyObject lrObj in lSortCollection)
                {
                    List.Add(lrObj);
                }
            }
        }

        public SurveyObject[] ToArray()
        {
            // The array's element type is the runtime type of a new member, such as Chapter[] for
            // Chapters, so callers can cast it to the specific array type.
            SurveyObject[] lObjs = (SurveyObject[])Array.CreateInstance(CreateNewObject().GetType(), List.Count);
            List.CopyTo(lObjs, 0);
            return lObjs;
        }

        public void Clone(SurveyObjectCollection ioTarget)
        {
            DataSet lDS = new DataSet();
            this.SaveToDataSet(ref lDS);
            // Copies through a temporary DataSet with a full load, so nested collections are
            // copied too. The target's own filter decides which rows it takes, so rows that fail
            // it, such as chapters of a different parent, are left out.
            ioTarget.LoadFromDataSet(lDS, true);//assumption is deep copy...
        }

    }
}

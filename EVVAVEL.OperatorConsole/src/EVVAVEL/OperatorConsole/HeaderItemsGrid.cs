/*
 * Shows an array of header items as editable rows and writes the user's edits back into those same
 * item objects. ShowHeadersItem keeps the array, builds a DataTable from its non-shadow items and
 * binds it, then Init replaces the grid's columns with columns bound by name. UpdateHeadersItem
 * later reads the bound table, copies edited fields into the kept items and returns the selected
 * ones, or an error text. The eHeaderItemColumns order is shared by the table columns, the grid
 * columns, sTexts and sTypes, and the click handler relies on it to map a column index back to a
 * column.
 */
namespace EVVAVEL.OperatorConsole
{
    using Lorbenix.GenericLib;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using SurveyToGo.SubjectStore.SubjStoreInterface;

    public partial class HeaderItemsGrid : DataGridView
    {
        /// <summary>
        /// Bound table built by ShowHeadersItem; the RowState of each row tells UpdateHeadersItem
        /// which rows the user edited.
        /// </summary>
        private DataTable mHeadersTable;
        /// <summary>
        /// Array passed to ShowHeadersItem; UpdateHeadersItem changes these objects in place and
        /// looks them up by name.
        /// </summary>
        private HeaderItem[] mHeaderItems;
        public HeaderItemsGrid()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Column captions indexed by eHeaderItemColumns; needs one entry for each enum member
        /// before Last.
        /// </summary>
        private static string[] sTexts = {
            string.Empty ,
            "Name" ,
            "Code Name" ,
            "Field Type" ,
            "Is User Tag" ,
            "Is Name" , 
            };
        /// <summary>
        /// DataTable column types in enum order; FieldType is stored as int so it matches the int
        /// values of the combo column.
        /// </summary>
        private static Type[] sTypes = {
            typeof(bool) ,
            typeof(string) ,
            typeof(string) ,
            typeof(int) ,
            typeof(bool) ,
            typeof(bool) ,
            };
        /// <summary>
        /// Gives the table column positions, the grid column positions and the indexes into sTexts
        /// and sTypes; Last is the count (6), not a column.
        /// </summary>
        private enum eHeaderItemColumns
        {
            IsSelected ,
            Name ,
            CodeName,
            FieldType,
            IsUser ,
            IsName ,

            Last ,
        }

        /// <summary>
        /// Clears any existing columns and adds six in enum order; each DataPropertyName equals an
        /// enum name, which is also the DataTable column name from GetEmptyDataTable, so the
        /// binding matches by name. Name is the only read-only text column.
        /// </summary>
        private void Init()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            Columns.Clear();

            DataGridViewCheckBoxColumn lCheckColumn = new DataGridViewCheckBoxColumn();
            lCheckColumn.HeaderText = string.Empty;
            lCheckColumn.Width = 25;
            lCheckColumn.DataPropertyName = eHeaderItemColumns.IsSelected.ToString();
            Columns.Add( lCheckColumn );
            
            //name
            DataGridViewTextBoxColumn lTextColumn = new DataGridViewTextBoxColumn();
            lTextColumn.HeaderText = sTexts[(int)eHeaderItemColumns.Name];
            lTextColumn.Width = 130;
            lTextColumn.ReadOnly = true;
            lTextColumn.DataPropertyName = eHeaderItemColumns.Name.ToString();
            Columns.Add( lTextColumn );

            //codename
            lTextColumn = new DataGridViewTextBoxColumn();
            lTextColumn.HeaderText = sTexts[(int)eHeaderItemColumns.CodeName];
            lTextColumn.Width = 130;
            lTextColumn.ReadOnly = false;
            lTextColumn.DataPropertyName = eHeaderItemColumns.CodeName.ToString();
            Columns.Add( lTextColumn );

            //type
            ObjectString<int>[] lItems = new ObjectString<int>[6];
            // Takes the first six entries of FieldType.All, which must hold at least six or the
            // indexing throws; each becomes an int value paired with the field type's text.
            FieldType[] lFields = FieldType.All;
            for( var i = 0; i < 6; i++ )
            {
                lItems[i] = new ObjectString<int>( ( int )lFields[i].Value, lFields[i].ToString() );
            }

            DataGridViewComboBoxColumn lComboColumn = new DataGridViewComboBoxColumn();
            lComboColumn.HeaderText = sTexts[(int)eHeaderItemColumns.FieldType];
            lComboColumn.Width = 100;
            lComboColumn.DropDownWidth = 130;
            lComboColumn.MaxDropDownItems = 5;
            lComboColumn.FlatStyle = FlatStyle.Popup;
            lComboColumn.Items.AddRange( lItems );
            // The cell stores the int and shows the text; a cell value that is not among these
            // ints cannot be shown by the combo.
            lComboColumn.ValueMember = "Value";
            lComboColumn.DisplayMember = "String";
            lComboColumn.DataPropertyName = eHeaderItemColumns.FieldType.ToString();
            lComboColumn.ValueType = typeof( int );
            Columns.Add( lComboColumn );

            //user
            DataGridViewCheckBoxColumn lCheckColumn2 = new DataGridViewCheckBoxColumn();
            lCheckColumn2.HeaderText = sTexts[(int)eHeaderItemColumns.IsUser];
            lCheckColumn2.Width = 100;
            lCheckColumn2.DataPropertyName = eHeaderItemColumns.IsUser.ToString();
            Columns.Add( lCheckColumn2 );

            //is name
            DataGridViewCheckBoxColumn lCheckColumn3 = new DataGridViewCheckBoxColumn();
            lCheckColumn3.HeaderText = sTexts[(int)eHeaderItemColumns.IsName];
            lCheckColumn3.Width = 100;
            lCheckColumn3.DataPropertyName = eHeaderItemColumns.IsName.ToString();
            Columns.Add( lCheckColumn3 );
        }

        #region methods
        /// <summary>
        /// Builds the schema: for i from 0 to 5, one column named after the enum member (i = 3
        /// gives "FieldType" of type int) with its caption from sTexts.
        /// </summary>
        private DataTable GetEmptyDataTable()
        {
            DataTable lTable = new DataTable();
            lTable.TableName = "HeaderItems";
            for( int i = 0; i < (int)eHeaderItemColumns.Last; i++ )
            {
                DataColumn lColumn = lTable.Columns.Add( ( ( eHeaderItemColumns )i ).ToString(), sTypes[i] );
                lColumn.Caption = sTexts[i];
            }

            return lTable;
        }

        private DataTable GetHeadersItemTable( HeaderItem[] inItems )
        {
            DataTable lTable = GetEmptyDataTable();
            // One buffer is reused for every row; Rows.Add copies the values into a new DataRow,
            // so later writes to the buffer don't touch rows already added.
            object[] lRow = new object[( int )eHeaderItemColumns.Last];

            foreach( var lItem in inItems )
            {
                //shadow items aren't shown
                if( !lItem.isShadow )
                {
                    // Every shown row starts selected.
                    lRow[( int )eHeaderItemColumns.IsSelected] = true;
                    lRow[( int )eHeaderItemColumns.Name] = lItem.name;
                    lRow[( int )eHeaderItemColumns.CodeName] = lItem.codeName;
                    lRow[( int )eHeaderItemColumns.FieldType] = ( int )lItem.type.Value;
                    lRow[( int )eHeaderItemColumns.IsUser] = lItem.isTag;
                    lRow[( int )eHeaderItemColumns.IsName] = lItem.isName;
                    lTable.Rows.Add( lRow );
                }
            }

            // Marks all loaded rows Unchanged, so later only the rows the user edits report
            // Modified.
            lTable.AcceptChanges();
            return lTable;
        }
        #endregion

        #region public methods for outside
        /// <summary>
        /// Null or empty input leaves the grid and the stored state as they were. Init runs after
        /// DataSource is set and replaces whatever columns exist at that point.
        /// </summary>
        public void ShowHeadersItem( HeaderItem[] inItems )
        {
            if( inItems != null && inItems.Length > 0 )
            {
                mHeaderItems = inItems;

                mHeadersTable = GetHeadersItemTable( inItems );
                this.DataSource = mHeadersTable;
                Init();
            }
        }

        /// <summary>
        /// Returns true with the selected items only when at least one selected item is a user tag
        /// and at least one is a name; otherwise it returns false with a message. Any exception is
        /// caught and its text returned in outErrors, such as a null mHeaderItems before
        /// ShowHeadersItem has run, or a duplicate item name in Dictionary.Add.
        /// </summary>
        public bool UpdateHeadersItem( out HeaderItem[] outCheckedItems, out string outErrors )
        {
            bool rStatus = false;
            bool lTagFlag = false;
            bool lNameFlag = false;
            Dictionary<string, HeaderItem> lItems = new Dictionary<string, HeaderItem>();
            outErrors = string.Empty;
            outCheckedItems = null;

            try
            {
                //refresh
                foreach( var lItem in mHeaderItems )
                {
                    // Keyed by name; shadow items go in too, but they have no rows, so nothing
                    // removes them and they end up in the result.
                    lItems.Add( lItem.name, lItem );
                }

                foreach( DataRow lRow in mHeadersTable.Rows )
                {
                    string lName = lRow[( int )eHeaderItemColumns.Name].ToString();
                    if( ( bool )lRow[( int )eHeaderItemColumns.IsSelected] )
                    {
                        // Only edited rows overwrite the item; unedited selected rows keep the
                        // item's own values, which the flag checks below then read.
                        if( lRow.RowState == DataRowState.Modified && lItems.ContainsKey( lName ) )
                        {
                            lItems[lName].codeName = lRow[( int )eHeaderItemColumns.CodeName].ToString();
                            lItems[lName].isTag = ( bool )lRow[( int )eHeaderItemColumns.IsUser];
                            lItems[lName].isName = ( bool )lRow[( int )eHeaderItemColumns.IsName];
                            // The cell holds a boxed int because the column type is int; it is
                            // cast to the enum to pick the matching FieldType.
                            FieldType.eFieldType lFieldType = ( FieldType.eFieldType )( int )lRow[( int )eHeaderItemColumns.FieldType];

                            //the database doesn't follow the same arrangement as AllFields
                            switch( lFieldType )
                            {
                                case FieldType.eFieldType.efyBool:
                                    lItems[lName].type = SurveyToGo.SubjectStore.SubjStoreInterface.FieldType.Bool;
                                    break;
                                case FieldType.eFieldType.efyDate:
                                    lItems[lName].type = SurveyToGo.SubjectStore.SubjStoreInterface.FieldType.Date;
                                    break;
                                case FieldType.eFieldType.efyNumber:
                                    lItems[lName].type = SurveyToGo.SubjectStore.SubjStoreInterface.FieldType.Number;
                                    break;
                                case FieldType.eFieldType.efyString:
                                    lItems[lName].type = SurveyToGo.SubjectStore.SubjStoreInterface.FieldType.String;
                                    break;
                                case FieldType.eFieldType.efyText:
                                    lItems[lName].type = SurveyToGo.SubjectStore.SubjStoreInterface.FieldType.Text;
                                    break;
                                // Any other enum value leaves the item's type unchanged.
                                default:
                                    break;
                            }
                        }

                        // The flags read the item after the copy-back, so edits made in the grid
                        // count.
                        if( lItems[lName].isTag )
                        {
                            lTagFlag = true;
                        }

                        if( lItems[lName].isName )
                        {
                            lNameFlag = true;
                        }
                    }
                    else
                    {
                        // An unchecked row drops its item from the result.
                        lItems.Remove( lName );
                    }
                }

                // The tag check comes first: if both a tag and a name are missing, only the tag
                // message is reported.
                if( !lTagFlag )
                {
                    outErrors = "No user tag defined";
                }
                else if( !lNameFlag )
                {
                    outErrors = "location table doesn't contain name column";
                }
                else
                {
                    outCheckedItems = new List<HeaderItem>( lItems.Values ).ToArray();
                    rStatus = true;
                }
            }
            catch( Exception ex )
            {
                outErrors = ex.ToString();
            }

            return rStatus;
        }
        #endregion

        #region helper 
        /// <summary>
        /// Sets the cell in the given column to false on every row, the clicked row included; the
        /// `as` cast expects checkbox cells, which the IsUser and IsName columns hold.
        /// </summary>
        private void UncheckAllColumn( int inColumnIndex )
        {
            DataGridViewCheckBoxCell lCbCell = null;
            for( int i = 0; i < this.Rows.Count; i++ )
            {
                lCbCell = this[inColumnIndex, i] as DataGridViewCheckBoxCell;
                lCbCell.Value = false;
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Header clicks arrive with row index -1 and are ignored.
        /// </summary>
        private void HeaderItemsGrid_CellContentClick( object sender, DataGridViewCellEventArgs e )
        {
            DataGridViewCheckBoxCell lCbCell = null;
            if( e.RowIndex < 0 )
            {
                return;
            }
            // The cast is valid because Init added the columns in enum order; for example, column
            // index 4 is IsUser.
            eHeaderItemColumns lColumn = ( eHeaderItemColumns )e.ColumnIndex;

            switch( lColumn )
            {
                //here we only uncheck others if checked flag is true
                case eHeaderItemColumns.IsUser:
                case eHeaderItemColumns.IsName:

                    lCbCell = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                    // EditedFormattedValue gives the checkbox's pending state after this click,
                    // before it is committed to Value; only a state that is now checked triggers
                    // the clearing.
                    if( ( bool )lCbCell.EditedFormattedValue )
                    {
                        UncheckAllColumn( e.ColumnIndex );
                    }
                    break;
                default:
                    break;

            }
        }

        #endregion
    }
}

/*
 * Holds a data set of subjects and exposes its columns as pairs of store field name and display
 * name. GetValue reads one cell by primary key from the table named after StoreID and SubStoreID.
 * FieldPairs builds its list lazily from the first table's columns through the virtual Create.
 * LocationStore overrides Create so that a location store yields LocationFieldPair objects.
 * SubjStoreFieldPair can also write pairs to, and read them from, a two-column DataTable.
 */
using System;
using System.Data;
using System.Collections;

namespace SurveyToGo.Logic
{
	#region ResultsSubjStore class

	public class ResultsSubjStore
	{
        //Memorizza il dataset relativo agli elementi da intervistare (subject)
        public DataSet SubjectsDS;
        /// <summary>
        /// Built on the first FieldPairs read and then kept, so later changes to the SubjectsDS
        /// columns are not picked up.
        /// </summary>
        protected ArrayList mFieldPairs;
		public string Name = string.Empty;
		public string SubStoreID = string.Empty;
		public string StoreID = string.Empty;                         
		public string TagColName = string.Empty;
		public string EmailColName = string.Empty;	

		public ResultsSubjStore()
		{
		}
		public override string ToString()
		{
			return Name;
		}
        /// <summary>
        /// ritorna il valore di un campo del subject
        /// </summary>
        /// <param name="inUserUnique">La chiave primaria del campo</param>
        /// <param name="inFieldName">Il nome del campo</param>
        /// <returns></returns>
		public object GetValue(string inUserUnique, string inFieldName)
		{
			object loRet = null;
			DataTable lSource = null;
			// The table name is StoreID and SubStoreID joined by an underscore; for example, "12"
			// and "3" give "12_3".
			string lsTableName = string.Format("{0}_{1}", StoreID, SubStoreID);

            // SubjectsDS must be set before this call.
            if (SubjectsDS.Tables.Contains(lsTableName))
			{
                lSource = SubjectsDS.Tables[lsTableName];
                if (lSource.Columns.Contains(inFieldName))
				{
					// Rows.Find looks up by primary key, so the table needs one; without it
					// DataRowCollection.Find throws MissingPrimaryKeyException. A missing table,
					// column or row gives null, and a null cell comes back as DBNull.
					DataRow lRow = lSource.Rows.Find(inUserUnique);
					if (lRow != null)
					{
						loRet = lRow[inFieldName];
					}
				}
			}
			return loRet;
		}

		public SubjStoreFieldPair[] FieldPairs
		{
			get
			{
				// Starts empty, so callers get an empty array rather than null when there is no
				// data set or no column.
				SubjStoreFieldPair[] laFields = new SubjStoreFieldPair[0];
				if (mFieldPairs == null)
				{
					// Retried on every read while SubjectsDS is null or has no tables, because
					// mFieldPairs then stays null.
					GenerateFieldPairs();
				}
				if (mFieldPairs != null && mFieldPairs.Count > 0)
				{
					laFields = (SubjStoreFieldPair[])mFieldPairs.ToArray(typeof(SubjStoreFieldPair));
				}
				return laFields;
			}
		}

		//New instance of the proper SubjStoreFieldPair subclass (virtual)
		public virtual SubjStoreFieldPair Create(DataColumn inColumn)
		{
			return new SubjStoreFieldPair(inColumn);
		}

        protected void GenerateFieldPairs()
        {
            if (SubjectsDS != null && SubjectsDS.Tables.Count > 0)
            {
                // Uses Tables[0], not the StoreID_SubStoreID table that GetValue reads.
                mFieldPairs = new ArrayList(SubjectsDS.Tables[0].Columns.Count);

                foreach (DataColumn col in SubjectsDS.Tables[0].Columns)
                {
                    mFieldPairs.Add(Create(col));
                }
            }
        }
	}
	#endregion

	#region LocationStore class
	public class LocationStore : ResultsSubjStore
	{
		//New instance of the proper SubjStoreFieldPair subclass
		public override SubjStoreFieldPair Create(DataColumn inColumn)
		{
			// Location stores produce LocationFieldPair objects instead of the base pair type.
			return new LocationFieldPair(inColumn);
		}
	}
	#endregion

	#region SubjStoreFieldPair subclasses

	/// <summary>
	/// Contains the pairs StoreFieldName / DisplayColumnName
	/// </summary>
	public class SubjStoreFieldPair
	{
		public const string kTableName = "SubjStoreFieldPairs";

		/// <summary>
		/// The column name becomes the store field name and the caption becomes the display name.
		/// </summary>
		public SubjStoreFieldPair(DataColumn inCol)
			: this(inCol.ColumnName, inCol.Caption)
		{
		}

		public string StoreFieldName = string.Empty;
		public string DisplayColumnName = string.Empty;

		//Create new, unsaved object
		public SubjStoreFieldPair(string inStoreFieldName, string inDisplayColumnName)
		{
			StoreFieldName = inStoreFieldName;
			DisplayColumnName = inDisplayColumnName;
		}

		//Create a new, unsaved object passing a data row
		public SubjStoreFieldPair(DataRow inDataRow)
		{
			InitFromDataRow(inDataRow);
		}

		#region ovverrides
		public override bool Equals(object obj)
		{
			// Two pairs are equal when their store field names match; the display name is ignored.
			// obj is cast directly, so a non-pair argument throws InvalidCastException.
			return ((SubjStoreFieldPair)obj).StoreFieldName == this.StoreFieldName;
		}

		public override string ToString()
		{
			return StoreFieldName;
		}

		public override int GetHashCode()
		{
			// Hashes the same field that Equals compares, so pairs behave consistently as keys in
			// hash collections.
			return StoreFieldName.GetHashCode();
		}

		#endregion

		#region privates

		/// <summary>
		/// Instance variables filling from a data row. 
		/// (Used by constructor).
		/// </summary>
		protected void InitFromDataRow(DataRow inDataRow)
		{
			// Each field is read only when its column exists; otherwise it keeps string.Empty.
			if ( inDataRow.Table.Columns.Contains("StoreFieldName") )
				StoreFieldName = (string)inDataRow["StoreFieldName"];
			if ( inDataRow.Table.Columns.Contains("DisplayColumnName") )
				DisplayColumnName = (string)inDataRow["DisplayColumnName"];
		}

		//Aggiunge un campo alla tabella dei campi pairs
		public void AddToTable(DataTable inTbl)
		{
			// inTbl needs StoreFieldName and DisplayColumnName columns, such as the ones
			// CreateTable builds.
			DataRow lRow = inTbl.NewRow();
			lRow["StoreFieldName"] = StoreFieldName;
			lRow["DisplayColumnName"] = DisplayColumnName;

			inTbl.Rows.Add(lRow);
		}
		#endregion

		public static DataTable CreateTable()
		{
			return CreateTable(kTableName);
		}
		//ritorna una nuova tabella
		protected static DataTable CreateTable(string inTableName)
		{
			DataTable loTable = new DataTable(inTableName);
			DataColumn loNewCol;

			loNewCol	= new DataColumn("StoreFieldName", typeof(System.String));
			// Both columns reject null and default to the empty string.
			loNewCol.AllowDBNull = false;
			loNewCol.Caption	= "StoreFieldName";
			loNewCol.DefaultValue = string.Empty;
			loTable.Columns.Add (loNewCol);
		
			loNewCol	= new DataColumn("DisplayColumnName", typeof(System.String));
			loNewCol.AllowDBNull = false;
			loNewCol.Caption	= "DisplayColumnName";
			loNewCol.DefaultValue = string.Empty;
			loTable.Columns.Add (loNewCol);

			return loTable;
		}

	}
	#endregion

	#region LocationFieldPair
	public class LocationFieldPair: SubjStoreFieldPair
	{
		/// <summary>
		/// Hides the base name, so LocationFieldPair.CreateTable builds a LocationFieldPairs table
		/// with the same two columns.
		/// </summary>
		public new const string kTableName = "LocationFieldPairs";

		public LocationFieldPair(DataColumn inCol)
			: base(inCol.ColumnName, inCol.Caption)
		{
		}
	
		public LocationFieldPair(string inStoreFieldName, string inDisplayColumnName)
			: base(inStoreFieldName, inDisplayColumnName)
		{
		}

		public LocationFieldPair(DataRow inDataRow)
			: base(inDataRow)
		{
		}

		new public static DataTable CreateTable()
		{
			return SubjStoreFieldPair.CreateTable(kTableName);
		}
	}
	#endregion
}

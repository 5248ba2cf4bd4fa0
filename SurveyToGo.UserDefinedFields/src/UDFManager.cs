/*
 * Wraps the web-service calls that maintain descriptors, and converts question-level field values
 * to and from a DataTable. Service calls report failure by returning null or false. Each such
 * result is followed by a check of DBMain.AuthInfoHeader, which picks an authorization, login or
 * general exception in that order. The table path goes through a freshly loaded UDFObjectSet: the
 * getter builds rows and accepts changes, and the setter writes back only the rows the caller has
 * since modified, then saves everything in one call.
 */
using System;
using System.Data;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.UserDefinedFields
{
	public class UDFManager
	{
		/// <summary>
		/// Positions of the fixed leading columns; Last is the index of the first field column.
		/// </summary>
		private enum eQuestionUDFStaticCols
		{
			ID = 0,
			Index = 1,
			Text = 2,
			VarName = 3,
			Last = 4
		};

		#region ctor's and dtor
		public UDFManager(DBMain inDBMain)
		{
		}
		#endregion



		#region Public methods
		public UDFDescriptor[] GetDescriptors(bool inGetServer,bool inGetOrg,Guid inSurveyID,int inFolderID)
		{
			UDFDescriptor[] rDescriptors = null;
			// A null array is treated as failure; an empty array gives an empty result.
			DBMainWire.UDFWireDescriptor[] descriptors = DBMain.Service.GetUDFDescriptors(inGetServer,inGetOrg,inSurveyID,inFolderID);
			if(descriptors != null)
			{
				rDescriptors = new UDFDescriptor[descriptors.Length];
				for(int i = 0;i < descriptors.Length;i++)
					rDescriptors[i] = UDFDescriptor.FromWireFormat(descriptors[i]);
			}
			else
			{
				if(DBMain.AuthInfoHeader.NotAuthorized)
					throw new AuthFailedException("You are not authorized to retrieve User Defined Fields");
				else if(DBMain.AuthInfoHeader.NotLoggedin)
					throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Could not retrieve user defined fields");
			}
			return rDescriptors;
		}

		public void SetUDF(UDFDescriptor[] inList)
		{
			foreach(UDFDescriptor desc in inList)
			{
				// Sends one descriptor per call; the array goes by ref so the server can return
				// the assigned ID, which is copied back below. A failure throws after any earlier
				// descriptors were already saved.
				DBMainWire.UDFWireDescriptor[] lTheWire = new DBMainWire.UDFWireDescriptor[1];
				lTheWire[0] = desc.WireFormat;
				bool res = DBMain.Service.SetUDFDescriptors(ref lTheWire);
				if(res == false)
				{
					if(DBMain.AuthInfoHeader.NotAuthorized)
						throw new AuthFailedException("You are not authorized to set User Defined Fields");
					else if(DBMain.AuthInfoHeader.NotLoggedin)
						throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
					else
						throw new Exception("Could not set user defined fields!\n" + DBMain.AuthInfoHeader.ErrorMessage);
				}
				desc.SetID(lTheWire[0].ID);
			}
		}

		public void RemoveUDF(int[] inIDs)
		{
			bool res = false;
			res = DBMain.Service.RemoveDescriptors(inIDs);
			if(res == false)
			{
				if(DBMain.AuthInfoHeader.NotAuthorized)
					throw new AuthFailedException("You are not authorized to remove User Defined Fields");
				else if(DBMain.AuthInfoHeader.NotLoggedin)
					throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Could not remove user defined fields!\n" + DBMain.AuthInfoHeader.ErrorMessage);
			}
		}

		public UDFObjectSet GetSetForSurvey(Guid inSurveyID,int inSurveyFolderID)
		{
			UDFObjectSet rValue = null;
      // Each call loads a new set from the server, so repeated calls cost two service round trips
      // each and never share cached collections.
      rValue = new UDFObjectSet(this,inSurveyID,inSurveyFolderID);
			return rValue;
		}


		public DataTable GetUDFDataTableForSurveyQuestions
			(Guid inSurveyID,int inSurveyFolderID,int[] inQuestionIDs,int[] inQuestionIdxs,string[] inQuestionTitles,string[] inQuestionVariableNames)
		{
			DataTable rTable = new DataTable("QuestionsUDFValues");
			// static columns
			rTable.Columns.Add("ID",typeof(int)).ReadOnly = true;
			rTable.Columns.Add("Index",typeof(int)).ReadOnly = true;
			rTable.Columns.Add("Text",typeof(string)).ReadOnly = true;
			rTable.Columns.Add("VarName",typeof(string)).ReadOnly = true;
			// udf columns
			UDFObjectSet set = GetSetForSurvey(inSurveyID,inSurveyFolderID);
			UDFDescriptor[] descs = set.QuestionDescriptors;
			System.Data.DataColumn col;
			System.Collections.Hashtable udfColumnIndexByID = new System.Collections.Hashtable();
			// colCount starts at 4, so descriptors with IDs 17 and 9 map to columns 4 and 5. A
			// duplicate ID makes Hashtable.Add throw, and a duplicate name makes Columns.Add
			// throw.
			int colCount = rTable.Columns.Count;
			foreach(UDFDescriptor desc in descs)
			{
				col = new DataColumn();
				col.ExtendedProperties.Add("ID",desc.ID);
				col.ColumnName = col.Caption = desc.Name;
				col.DataType = desc.SystemType;
				col.AllowDBNull = true;
				rTable.Columns.Add(col);
				udfColumnIndexByID.Add(desc.ID,colCount++);
			}
			// static rows and data
			int qID,qIdx;
			string qTitle,qVarName;
			object[] values = new object[rTable.Columns.Count];
			UDFValueCollection collection;
			int colIdx;
			// The four input arrays are parallel and each is read at index i, so none may be
			// shorter than inQuestionIDs.
			for(int i = 0; i < inQuestionIDs.Length;i++)
			{
				// Clearing drops the field cells of the previous row, so a question with no value
				// for a field gets a null cell.
				System.Array.Clear(values,0,values.Length);
				qID = inQuestionIDs[i];
				qIdx = inQuestionIdxs[i];
				qTitle = inQuestionTitles[i];
				qVarName = inQuestionVariableNames[i];
				collection = set.GetQuestionValues(qID);

				values[(int)eQuestionUDFStaticCols.ID] = qID;
				// The shown index is one-based: a stored index of 0 appears as 1.
				values[(int)eQuestionUDFStaticCols.Index] = qIdx + 1;
				values[(int)eQuestionUDFStaticCols.Text] = qTitle;
				values[(int)eQuestionUDFStaticCols.VarName] = qVarName;
				// now udf fields
				foreach(UDFValue value in collection)
				{
					// Skips null values and values whose descriptor is not among the set's
					// question descriptors, since those have no column.
					if(!value.Null && value.Descriptor != null && udfColumnIndexByID.ContainsKey(value.Descriptor.ID))
					{
						colIdx = (int)udfColumnIndexByID[value.Descriptor.ID];
						values[colIdx] = value.GetValue();
					}
				}
				rTable.Rows.Add(values);
			}
			// Marks every row Unchanged, so later edits make rows Modified, which is the state the
			// setter looks for.
			rTable.AcceptChanges();
			return rTable;
		}

		public void SetUDFDataTableForSurveyQuestions(Guid inSurveyID,int inSurveyFolderID,DataTable inTable)
		{
			UDFObjectSet set = GetSetForSurvey(inSurveyID,inSurveyFolderID);
			
			UDFValueCollection collection;
			UDFValue value;
			int qID;
			int colCount = inTable.Columns.Count;
			bool change = false;
			foreach(DataRow row in inTable.Rows)
			{
				// Only edited rows are written back; added or deleted rows are ignored.
				if(row.RowState == DataRowState.Modified)
				{
					change = true;
					qID = (int)row[(int)eQuestionUDFStaticCols.ID];
					collection = set.GetQuestionValues(qID);
					for(int i = (int)eQuestionUDFStaticCols.Last ; i < colCount;i++)
					{
						// Column names are the descriptor names the getter used, and they are
						// matched ignoring case.
						value = collection[inTable.Columns[i].ColumnName];
						if(value != null)
						{
							if(!row.IsNull(i))
								value.SetValue(row[i]);
							else
								value.Null = true;
						}
						else
							if(!row.IsNull(i))
							{
								value = collection.AddNew(inTable.Columns[i].ColumnName);
								value.SetValue(row[i]);
							}
					}
				}
			}
			// A single save call sends all changed values, and no call is made if no row was
			// modified.
			if(change)
				set.Set();
		}
		#endregion
	} // UDFManager
} // namespace SurveyToGo.UserDefinedFields

using System ;
using System.Collections ;
using System.Data ;

namespace SurveyToGo.ClientAPI 
{
	internal partial class SurveyImpl
	{
		/// <summary>
		/// Turns the edited cells of a compressed table into answer updates for the server. The
		/// table holds one "Q_{id}" column per question with the stored answer data and an optional
		/// "Q_{id}_A" column with its additional text. Only rows whose RowState is Modified are
		/// read, and only the cells that changed are sent: an emptied answer cell deletes the
		/// answer. A column of a question the survey does not have throws STGBadTableException
		/// unless inAllowOutOfRange is set, in which case the column is skipped.
		/// </summary>
		private SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire [] GetUpdateFromCompressedTable(
			System.Data.DataTable inTable, bool inAllowOutOfRange)
		{
			ArrayList lReturn = new ArrayList();
			int lRowNumber = 0;
			foreach (DataRow lRow in inTable.Rows)
			{
				if (lRow.RowState == DataRowState.Modified)
				{
					int lSubjectID = Int32.Parse(lRow["SubjectID"].ToString());
					Hashtable lWires = new Hashtable();
					foreach (DataColumn lCol in inTable.Columns)
					{
						string lName = lCol.ColumnName;
						bool lIsAdditional = lName.EndsWith("_A");
						int lQID;
						if (!lName.StartsWith("Q_") ||
							!Int32.TryParse(lName.Substring(2, lName.Length - (lIsAdditional ? 4 : 2)), out lQID) ||
							object.Equals(lRow[lCol, DataRowVersion.Original], lRow[lCol, DataRowVersion.Current]))
						{
							continue;
						}
						if (Questions.GetIdxByID(lQID) == -1)
						{
							if (inAllowOutOfRange)
								continue;
							throw new ClientInterface.Misc.STGBadTableException(lRowNumber, lCol.Ordinal, "Question not found");
						}

						SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire lWire =
							(SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire)lWires[lQID];
						if (lWire == null)
						{
							lWire = new SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire();
							lWire.SubjectID = lSubjectID;
							lWire.QuestionID = lQID;
							lWires[lQID] = lWire;
							lReturn.Add(lWire);
						}

						string lValue = (lRow[lCol] == DBNull.Value) ? string.Empty : lRow[lCol].ToString();
						if (lIsAdditional)
						{
							lWire.AdditionalData = lValue;
							lWire.Mask |= SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.AdditionalData;
						}
						else if (lValue == string.Empty)
						{
							lWire.Delete = true;
							lWire.Mask |= SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Delete;
						}
						else
						{
							lWire.Data = lValue;
							lWire.Mask |= SurveyToGo.WebServices.Services.DBMain.eSubjectAnswerUpdate.Response;
						}
					}
				}
				lRowNumber ++;
			}
			return (SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire []) lReturn.ToArray(typeof(SurveyToGo.WebServices.Services.DBMain.SubjectAnswerUpdateWire));
		}
	}
}

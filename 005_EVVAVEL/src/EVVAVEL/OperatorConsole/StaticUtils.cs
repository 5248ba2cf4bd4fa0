using System;
using ALVATRA;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's shared connections (set once at login) and small helpers.
	/// </summary>
	public static class StaticUtils
	{
		private static SurveyToGo.ClientAPI.APIProvider sSTGAPI;
		private static ALVATRAProvider sALVATRA;

		public static SurveyToGo.ClientAPI.APIProvider STGAPI
		{
			get { return sSTGAPI; }
			set { sSTGAPI = value; }
		}

		public static ALVATRAProvider ALVATRA
		{
			get { return sALVATRA; }
			set { sALVATRA = value; }
		}

		/// <summary>What separates the values a user types into one filter box (IDs, external IDs, data).</summary>
		public static readonly char[] kDeparatetor = new char[] { ',', ';', '\r', '\n' };

		/// <summary>The whole numbers in a list typed by the user (split by inSeparators, else kDeparatetor); pieces that are not numbers are skipped.</summary>
		public static int[] ConvertToIntArray(string inText, char[] inSeparators = null)
		{
			System.Collections.Generic.List<int> numbers = new System.Collections.Generic.List<int>();
			if (!string.IsNullOrEmpty(inText))
			{
				foreach (string piece in inText.Split(inSeparators ?? kDeparatetor))
				{
					int number;
					if (int.TryParse(piece.Trim(), out number))
					{
						numbers.Add(number);
					}
				}
			}
			return numbers.ToArray();
		}

		/// <summary>Writes the tables (one sheet each) to an Excel file the user chooses, then opens it.</summary>
		public static void ExportToExcel(System.Windows.Forms.Control inOwner, System.Data.DataSet inData, string inName, bool inAllText)
		{
			System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
			dlg.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx";
			dlg.FileName = GenUtils.ClearBadFileNameChars(inName) + ".xls";
			if (dlg.ShowDialog(inOwner) == System.Windows.Forms.DialogResult.OK)
			{
				if (SPSGWrap.WorkbookWrap.WriteFromDataSet(dlg.FileName, inData, inAllText))
				{
					OpenSavedFile(dlg.FileName);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(inOwner, "Could not write " + dlg.FileName, "SurveyToGo Management Console Error");
				}
			}
		}

		/// <summary>Opens a file the console has just saved with the program the system has for it.</summary>
		public static void OpenSavedFile(string inPath)
		{
			try
			{
				System.Diagnostics.Process.Start(inPath);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("The file was saved to " + inPath + "\nbut could not be opened: " + ex.Message, "SurveyToGo Management Console");
			}
		}
	}
}

using System;
using System.Data;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's helpers: reports exported to Excel, files opened after saving, tables read from Excel, cached names.
	/// </summary>
	public static partial class StaticUtils
	{
		private const string kExcelFilter = "Excel files (*.xls)|*.xls|Excel 2007 files (*.xlsx)|*.xlsx";

		/// <summary>True while Shift and Ctrl are both held down.</summary>
		public static bool IsShiftCtrl
		{
			get { return (Control.ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control); }
		}

		/// <summary>Asks where to save an Excel file (inTitle on the dialog); null when the user cancels.</summary>
		public static string GetExcelSaveFilePath(IWin32Window inOwner, string inTitle)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = kExcelFilter;
				dlg.Title = inTitle;
				dlg.FileName = inTitle;
				return dlg.ShowDialog(inOwner) == DialogResult.OK ? dlg.FileName : null;
			}
		}

		/// <summary>
		/// Saves each table of inData to its own sheet of an Excel file the user picks (named inName by default);
		/// inAllText writes every value as text.
		/// </summary>
		public static void ExportToExcel(IWin32Window inOwner, DataSet inData, string inName, bool inAllText)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = kExcelFilter;
				dlg.FileName = inName.Replace('/', '-').Replace(':', '-');
				if (dlg.ShowDialog(inOwner) != DialogResult.OK)
				{
					return;
				}
				if (!SPSGWrap.WorkbookWrap.WriteFromDataSet(dlg.FileName, inData, inAllText))
				{
					MessageBox.Show(inOwner, "Could not write " + dlg.FileName, inName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>Saves one table as an Excel file the user picks.</summary>
		public static void ExportToExcel(IWin32Window inOwner, DataTable inData, string inName, bool inAllText)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(inData.DataSet == null ? inData : inData.Copy());
			ExportToExcel(inOwner, ds, inName, inAllText);
		}

		/// <summary>Opens a saved file with the program the system has for it.</summary>
		public static void OpenSavedFile(string inPath)
		{
			try
			{
				System.Diagnostics.Process.Start(inPath);
			}
			catch (Exception ex)
			{
				MessageBox.Show("The file was saved to " + inPath + "\r\nbut could not be opened: " + ex.Message);
			}
		}

		/// <summary>
		/// Reads an Excel file into a DataSet, one table per sheet (the first row names the columns); with no
		/// inPath the user picks the file. Null (and why in outError) when nothing was read.
		/// </summary>
		public static DataSet LoadFromExcel(IWin32Window inOwner, string inPath, bool inAllText, out string outError)
		{
			outError = string.Empty;
			if (string.IsNullOrEmpty(inPath))
			{
				using (OpenFileDialog dlg = new OpenFileDialog())
				{
					dlg.Filter = kExcelFilter;
					if (dlg.ShowDialog(inOwner) != DialogResult.OK)
					{
						return null;
					}
					inPath = dlg.FileName;
				}
			}
			DataSet ds = SPSGWrap.WorkbookWrap.ReadAsDataSet(inPath, inAllText);
			if (ds == null)
			{
				outError = "Could not read " + inPath;
			}
			return ds;
		}

		/// <summary>The same items as another array type (each item cast).</summary>
		public static TOut[] ConvertArray<TIn, TOut>(TIn[] inItems) where TOut : TIn
		{
			if (inItems == null)
			{
				return null;
			}
			TOut[] res = new TOut[inItems.Length];
			for (int i = 0; i < inItems.Length; i++)
			{
				res[i] = (TOut)inItems[i];
			}
			return res;
		}
			/// <summary>
		/// The names of the project and client a survey belongs to, from the console's caches; a name the caches
		/// don't hold leaves the value passed in.
		/// </summary>
		public static void GetSafeProjectAndClientNamesFromCache(Guid inSurveyID, ref string ioProjectName, ref string ioClientName)
		{
			try
			{
				ioProjectName = ProjectSurveyCache.Instance.GetProjectName(inSurveyID) ?? ioProjectName;
				ioClientName = ProjectSurveyCache.Instance.GetClientName(inSurveyID) ?? ioClientName;
			}
			catch (Exception)
			{
			}
		}
	}
}

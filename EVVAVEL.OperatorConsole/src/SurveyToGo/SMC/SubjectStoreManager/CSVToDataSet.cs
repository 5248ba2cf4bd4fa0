/*
 * Reads a UTF-8 comma-separated file into one DataTable within a DataSet, or returns null if the
 * file is missing; reading stops at end of file or at the first empty line.
 */
using System;
using System.IO;
using System.Text;
using System.Data; 
using System.Text.RegularExpressions; 

namespace SurveyToGo.SMC.SubjectStoreManager
{
	public class CSVToDataSet
	{
		private static StreamReader stream;
		private static String val;

		public static DataSet Convert( string sLogFile, bool inFirstLabels)
		{
			if (!File.Exists(sLogFile)) 
			{
				return null;
			}
			stream = new StreamReader(sLogFile, System.Text.Encoding.UTF8);

			DataSet ds = new DataSet("File");
			DataTable dt=ds.Tables.Add("Data");
			
			// Matches only commas followed by an even number of quotes, so a,"b,c",d splits into
			// a, b,c and d.
			Regex re = new Regex(",(?=([^\"]*\"[^\"]*\")*(?![^\"]*\"))");

			val=NextLine(stream);
			int idx;
			int colidx;
			string ss;
			DataRow dr;
			bool isFirstLine=true;
			while(val != "" && val != null) 
			{
				idx=0;
				colidx=0;
				dr=dt.NewRow();
				foreach (Match m in re.Matches(val)) 
				{
					ss=val.Substring(idx,m.Index-idx);
					ss = ss.Trim('"');
					ss = ss.Trim();
					if (isFirstLine)
					{
						if (inFirstLabels)
							dt.Columns.Add(ss);
						else
							dt.Columns.Add("Field_"+colidx.ToString());

					}

					// A header line is not stored as a row; without labels the first line becomes
					// the first row.
					if( isFirstLine==false || inFirstLabels==false )
						dr[colidx]=ss;
					
					idx = m.Index+1;
					colidx++;
				}
				// Text after the last matched comma is the final field.
				ss=val.Substring(idx,val.Length-idx);
				ss = ss.Trim('"');
				if (isFirstLine)
				{
					if (inFirstLabels)
						dt.Columns.Add(ss);
					else
						dt.Columns.Add("Field_"+colidx.ToString());
				}
				if( isFirstLine==false || inFirstLabels==false )
				{
					dr[colidx]=ss;
					dt.Rows.Add(dr);
				}
				val=NextLine(stream);
				isFirstLine=false;
			}
			stream.Close();
			return ds;
		}


		static string NextLine(StreamReader stream) 
		{
			return stream.ReadLine();
		}
	}
}

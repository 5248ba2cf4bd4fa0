/*
 * Makes the Excel export provider produce the 2007 format by overriding its provider name, its
 * .xlsx extension and description, its icon images, and its per-table column limit. All export
 * logic stays in the base class.
 */
using System.Reflection;
using System.Drawing;
using System.Collections.Specialized;

namespace SurveyToGo.BuiltInProviders
{
    public class ExcelExport2007Provider : ExcelExportProvider
    {
		public override string ProviderName
		{
			get
			{
				return "Microsoft Excel 2007 Provider";
			}
		}

        protected override int MaxColumnsInTable
        {
            // In the rows-as-columns layout, the base class puts 16383 data rows (this value minus
            // one) under each table's header row; for example, normalRow 16383 maps to row 2
            // again.
            get { return 16384; }
        }

		public override string GetFileExtention(HybridDictionary inExportProps)
		{
			return ".xlsx";
		}

		public override string GetFileExtentionDesc(HybridDictionary inExportProps)
		{
			return "Microsoft Excel Files (*.xlsx)";
		}

		public override System.Drawing.Image LargeImage
		{
			get
			{
				// Create from Resource only since GDI+ cannot manage the icon properly
				Icon myIcon =
					new Icon(Assembly.GetExecutingAssembly().
						GetManifestResourceStream("SurveyToGo.BuiltInProviders.icoExcel2007Export32x32_16x16.ico"),
							32, 32);
				// Reads the 32 by 32 frame of the embedded icon.
				return myIcon.ToBitmap();
			}
		}

		public override System.Drawing.Image SmallImage
		{
			get
			{
				// Create from Resource only since GDI+ cannot manage the icon properly
				Icon myIcon =
					new Icon(Assembly.GetExecutingAssembly().
						GetManifestResourceStream("SurveyToGo.BuiltInProviders.icoExcel2007Export32x32_16x16.ico"),
							16, 16);
				return myIcon.ToBitmap();
			}
		}
    }
}

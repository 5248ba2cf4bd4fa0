/*
 * Writes either a survey or a results DataSet to an XML file, and reports the outcome as a bool
 * instead of throwing. Most members are fixed flags that tell the caller what this provider
 * offers: no wizard pages, attachments, object output or XML-string export. The export type is
 * read from the properties dictionary, keyed by the ExportTypes type itself. That same lookup
 * picks the output format in Export and the extension and description in GetFileSaveProps.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using System.Globalization;
using SurveyToGo.Storing;

namespace SurveyToGo.BuiltInProviders {
    public class DefaultExportProvider : IExportProvider {
        /// <summary>
        /// Locale given to every DataSet before it is written; it is created once for each provider
        /// instance.
        /// </summary>
        protected CultureInfo mCultureInfo = CultureInfo.CreateSpecificCulture("en-US");

        #region IExportProvider Members

        public WizPage GetPropPage(HybridDictionary inExportProps) {
            return null;
        }

        public bool UserVisible {
            get { return true; }
        }

        public bool SupportsObject {
            get {
                return false;
            }
        }

        public bool SupportsCompressedTable {
            get { return false; }
        }

        public object GetObject() {
            return null;
        }

        public bool SupportsXmlExport {
            get { return false; }
        }

        public bool SupportsColumnName {
            get { return true; }
        }

        public bool SupportsResultsOptions {
            get { return false; }
        }

        public bool SupportsSurveyOptions {
            get { return false; }
        }

        public bool IsAvailable {
            get { return true; }
        }

        public bool SupportsSurveys {
            get { return true; }
        }

        public WizPage GetExportPage(HybridDictionary inExportProps) {
            return null;
        }

        public bool HasPropertyPage {
            get { return false; }
        }

        public bool SupportAttachments {
            get { return false; }
        }

        public bool Export(Survey survey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps) {
            bool success = false;

            try {
                // Unboxing a missing entry throws NullReferenceException, which the outer catch
                // turns into a false result.
                ExportTypes type = (ExportTypes)inExportProps[typeof(ExportTypes)];
                inDataSet.Locale = this.mCultureInfo;
                // Every type except a plain survey export gets the survey's own tables merged into
                // the results, through a one-item Surveys collection. SaveToDataSet takes the
                // DataSet by ref, so whatever it leaves in inDataSet is what gets written below.
                if (type != ExportTypes.eetSurvey) {
                    // Save the survey into the results:
                    Surveys surveys = new Surveys();
                    surveys.Add(survey);
                    surveys.SaveToDataSet(ref inDataSet);
                }

                // Survey files are written as UTF-8 and all other types as UTF-16. The file is
                // created as soon as the writer is constructed.
                using (XmlTextWriter xml = new XmlTextWriter(inFileName, type == ExportTypes.eetSurvey ? Encoding.UTF8 : Encoding.Unicode)) {
                    xml.Formatting = System.Xml.Formatting.Indented;

                    // With both Shift and Ctrl held, a clone with an empty ID replaces the survey.
                    // If cloning fails, the original is kept. For result exports the survey was
                    // already merged above, so the clone only affects survey output.
                    if ((Control.ModifierKeys & Keys.Shift) != 0 && (Control.ModifierKeys & Keys.Control) != 0) {
                        try {
                            survey = survey.Clone();
                            survey.ID = Guid.Empty;
                        }
                        catch { }
                    }
                    if (type == ExportTypes.eetSurvey) {
                        // The survey's XML text is written as-is, and the writer adds no
                        // declaration or wrapper around it.
                        xml.WriteRaw(survey.ToXmlString());
                        xml.Flush();
                        xml.Close();
                    }
                    else {
                        // The schema is written inline, so table and column types travel with the
                        // data in the same file.
                        inDataSet.WriteXml(xml, XmlWriteMode.WriteSchema);
                    }
                }
                success = true;
            }
            catch {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Same as the results path of Export but without merging the survey in, and always UTF-16;
        /// the survey and subject IDs are not used.
        /// </summary>
        public bool ExportCompressed(Logic.Survey survey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps) {
            bool success = false;

            try {
                inDataSet.Locale = this.mCultureInfo;
                using (XmlTextWriter xml = new XmlTextWriter(inFileName, Encoding.Unicode)) {
                    xml.Formatting = System.Xml.Formatting.Indented;
                    inDataSet.WriteXml(xml, XmlWriteMode.WriteSchema);
                }
                success = true;
            }
            catch {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Always throws; SupportsXmlExport reports false for this provider.
        /// </summary>
        public bool ExportFromXml(IExportProgressViewer inProgressViewer, Survey curSurvey, string xml, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps) {
            // Not supported
            throw new Exception("The method or operation is not implemented.");
        }

        public bool UsesDefaultFileSave {
            get { return true; }
        }

        public System.Drawing.Image LargeImage {
            get { return null; }
        }

        public System.Drawing.Image SmallImage {
            get { return null; }
        }

        public bool SupportsResults {
            get { return true; }
        }

        public bool SupportsBoth {
            get { return false; }
        }

        public string ProviderName {
            get { return "SurveyToGo Default Provider"; }
        }

        public string GetFileExtention(HybridDictionary inExportProps) {
            // Only the results and survey types map to an extension, and any other value yields an
            // empty string. A missing entry throws here, since nothing catches it.
            switch ((ExportTypes)inExportProps[typeof(ExportTypes)]) {
                case ExportTypes.eetResult:
                    return ".sbj";
                case ExportTypes.eetSurvey:
                    return ".srv";
                default:
                    return "";
            }
        }

        public string GetFileExtentionDesc(HybridDictionary inExportProps) {
            switch ((ExportTypes)inExportProps[typeof(ExportTypes)]) {
                case ExportTypes.eetResult:
                    return "SurveyToGo results files (*.sbj)";
                case ExportTypes.eetSurvey:
                    return "SurveyToGo survey files (*.srv)";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Both values come from the same dictionary lookup, so they always describe the same
        /// export type.
        /// </summary>
        public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inExportProps) {
            outDefExt = this.GetFileExtention(inExportProps);
            outDefExtDesc = this.GetFileExtentionDesc(inExportProps);
        }

        public bool OpenExportFile {
            get { return false; }
        }

        public void Dispose() {
        } 
        #endregion
    }
}

using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Text;
using static SPSGWrap.WorkbookWrap;

namespace SurveyXMLCreator
{
	/// <summary>
	/// This class holds functionality for converting an excel file into xml according to configuration.
	/// </summary>
	public class Excel2XMLConvertor
	{
		/// <summary>
		/// A first-column cell equal to either marker, compared exactly and case-sensitively after
		/// trimming, ends the section scan.
		/// </summary>
		private const string kEndExcelDocumentFlagHE = "סוף מסמך";
		private const string kEndExcelDocumentFlagEN = "End Of Document";
		private Excel2XMLSurveyConfigurationManager mExcel2XML;
		private ExcelBook mExcelDoc;

		private XmlTextWriter mXMLTextWriter;
		private string mSurveyConfiguration = String.Empty;


		
		#region Methodes

		/// <summary>
		/// C'tor
		/// </summary>
		public Excel2XMLConvertor()
		{
			mExcel2XML = new Excel2XMLSurveyConfigurationManager();
		}

		/// <summary>
		/// preparing convertion of an excel file to its XML representation
		/// </summary>
		/// <param name="inConfigFileName">the file name where configuration is serialized</param>
		/// <param name="inExcelFileName">the file name of the excel file being convert</param>
		/// <param name="inSurveyConfiguration">the configuration xml of the survey</param>
		/// <param name="ioFileName">the file name where the xml should be saved</param>
		/// <param name="outErrorString">any error that occured during the prepation stage</param>
		/// <returns></returns>
		public bool PrepareConvert(string inConfigFileName, string inExcelFileName, string inSurveyConfiguration, string ioFileName, out string outErrorString)
		{
			bool retVal = false;
			outErrorString = String.Empty;
			try
			{
				mExcel2XML.SetConfigFile(inConfigFileName);
				retVal = PrepareConvert(inExcelFileName, inSurveyConfiguration, ioFileName, out outErrorString);
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// preparing convertion of an excel file to its XML representation
		/// </summary>
		/// <param name="inExcel2XMLSurveyConfiguration">Excel2XMLSurveyConfiguration object holding the configuration</param>
		/// <param name="inExcelFileName">the file name of the excel file being convert</param>
		/// <param name="inSurveyConfiguration">the configuration xml of the survey</param>
		/// <param name="ioFileName">the file name where the xml should be saved</param>
		/// <param name="outErrorString">any error that occured during the prepation stage</param>
		/// <returns></returns>
		public bool PrepareConvert(Excel2XMLSurveyConfiguration inExcel2XMLSurveyConfiguration, string inExcelFileName, string inSurveyConfiguration, string ioFileName, out string outErrorString)
		{
			bool retVal = false;
			outErrorString = String.Empty;
			try
			{
				mExcel2XML.SetConfigFile(inExcel2XMLSurveyConfiguration);
				retVal = PrepareConvert(inExcelFileName, inSurveyConfiguration, ioFileName, out outErrorString);
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}

		private bool PrepareConvert(string inExcelFileName, string inSurveyConfiguration, string ioFileName, out string outErrorString)
		{
			bool retVal = false;
			outErrorString = String.Empty;
			try
			{
				mSurveyConfiguration = inSurveyConfiguration;
				mExcelDoc = new ExcelBook(inExcelFileName);
				mXMLTextWriter = new XmlTextWriter(ioFileName, System.Text.Encoding.UTF8);
				mXMLTextWriter.Indentation = 4;
				mXMLTextWriter.Formatting = Formatting.Indented;
				mXMLTextWriter.WriteStartDocument();
				mXMLTextWriter.WriteStartElement("main");
				retVal = true;
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// Convert an excel file to its XML representation
		/// </summary>
		/// <param name="outErrorString">out param that describes the error if the convertion did not succeed</param>
		/// <returns>sucess or failure</returns>
		public bool Convert(out string outErrorString)
		{
			bool retVal = false;
			outErrorString = String.Empty;
			try
			{
				ArrayList existingSections = null;
				if(ValidateExcelFile(out outErrorString, out existingSections))
				{
					if(AddSurveyCFGFile(out outErrorString))
					{
						if(WriteSections(ref outErrorString, existingSections))
						{
							retVal = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// clean Excel2XMLConvertor object ending convertion
		/// </summary>
		/// <param name="outErrorString">out param that describes the error if the convertion did not succeed</param>
		/// <returns>sucess or failure</returns>
		public bool EndConvert(out string outErrorString)
		{
			bool retVal = false;
			outErrorString = String.Empty;
			try
			{
				if(mExcelDoc != null)
				{
					mExcelDoc.Close();
				}
				if(mXMLTextWriter != null)
				{
					mXMLTextWriter.WriteEndElement();
					mXMLTextWriter.Flush();
					mXMLTextWriter.Close();
				}
				retVal = true;
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// validate the headers of the excel file against a configuration file of Excel2XML
		/// </summary>
		/// <param name="outErrorString">return error string</param>
		/// <param name="outArrayList">returns the output sections found</param>
		/// <returns>sucess or failure</returns>
		private bool ValidateExcelFile(out string outErrorString, out ArrayList outArrayList)
		{
			bool retVal = false;
			outErrorString = String.Empty;
			outArrayList = null;
			try
			{
				if(ValidateSections(out outErrorString, out outArrayList))
				{
					retVal = true;
				}
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// validates the column headers in a certain row
		/// </summary>
		/// <param name="inHeaderRowIndex">the row containing all the headers</param>
		/// <param name="inHeaderID">the id of the header holding the columns</param>
		/// <param name="outErrorString">returned error string</param>
		/// <returns>sucess or failure</returns>
		private bool ValidateColumns(int inHeaderRowIndex, int inHeaderID, out string outErrorString)
		{
			bool retVal = true;
			outErrorString = String.Empty;
			try
			{
				Column[] validateColumnsCollection = mExcel2XML.GetHeaderColumns(inHeaderID);
				Column columnToCheck = null;
				string sExcelCell = string.Empty;
				for(int i = 0; i < validateColumnsCollection.Length && retVal != false; i++)
				{
					columnToCheck = validateColumnsCollection[i];
					// The configured index is one-based letter notation while the workbook indexer
					// is zero-based, so both row and column drop by one. Sheet 0 is always read.
					// An empty cell makes ToString throw here, and the catch then reports the
					// validation as failed.
					sExcelCell = mExcelDoc[0, inHeaderRowIndex - 1, LetterToNumberIndexConvertor(columnToCheck.Index) - 1].ToString().Trim();
					// Header text is matched ignoring case and surrounding whitespace; the first
					// mismatch stops the loop and is the only one reported.
					if(!sExcelCell.Equals(columnToCheck.Text, StringComparison.CurrentCultureIgnoreCase))
					{
						retVal = false;
						outErrorString = "Failed to validate. " + sExcelCell + " != " + columnToCheck.Text + " (" + columnToCheck.Index + ")";
					}
				}
			}
			catch(Exception ex)
			{
				outErrorString += ex.ToString();
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// transforms letter natation to numeric one (A=1, B=2, etc. or AB = 28)
		/// </summary>
		/// <param name="inIndex">the letter index (A, B, ..., Z, AA, AB, ...)</param>
		/// <returns>numeric representation of column index</returns>
		private int LetterToNumberIndexConvertor(string inIndex)
		{
			int retVal = -1;
			try
			{
				int temp = -1;
				char[] c = null;
				if(inIndex.Length == 1)
				{
					retVal = ConvertCharToInt(char.Parse(inIndex));
				}
				else if(inIndex.Length == 2)
				{
					c = inIndex.ToCharArray();
					// Two letters map as first*26 + second, so "AB" is 1*26 + 2 = 28. Indexes
					// longer than two letters yield -1.
					temp = ConvertCharToInt(c[0]) * 26;
					retVal = temp + ConvertCharToInt(c[1]);
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			return retVal;
		}

		private int ConvertCharToInt(char inChar)
		{
			// 65 is the code of 'A', so 'A' gives 1 and 'Z' gives 26. Lower case is folded first,
			// so "ab" matches "AB".
			return char.ToUpper(inChar) - 65 + 1;
		}

		/// <summary>
		/// Both arguments are one-based. A null cell yields an empty string, which the section scan
		/// treats as a separator row.
		/// </summary>
		private string GetCellValue(int inOneBasedRow, int inOneBasedColumn)
		{
			string retVal = string.Empty;
			object tempValue = mExcelDoc[0, inOneBasedRow - 1, inOneBasedColumn - 1];
			if(tempValue != null)
			{
				retVal = tempValue.ToString().Trim();
			}
			return retVal;
		}

		/// <summary>
		/// validate the header of each section and find each existing section
		/// </summary>
		/// <param name="outErrorString">return error string</param>
		/// <param name="outExistingSections">out list for existing sections found</param>
		/// <returns>sucess or failure</returns>
		private bool ValidateSections(out string outErrorString, out ArrayList outExistingSections)
		{
			bool retVal = true;
			outErrorString = String.Empty;
			outExistingSections = new ArrayList();
			try
			{
				string sectionText = string.Empty;
				bool validNewSearch = true;
				bool emptySection = true;
				bool endDocument = false;
				mExcel2XML.ClearSectionsExcelData();
				// Row ranges are stored on these shared configuration objects, so each scan first
				// resets them through ClearSectionsExcelData.
				OutputXMLSection[] outputSectionsCollection = mExcel2XML.OutputXMLSections;
				OutputXMLSection tempOutputXMLSection = null;
				int OutputSecCollecionLength = outputSectionsCollection.Length;
				int optionalSections = 0;
				for(int optionalization = 0; optionalization < OutputSecCollecionLength; optionalization++)
				{
					if(outputSectionsCollection[optionalization].OptionalSection == true)
					{
						optionalSections++;
					}
				}
				int foundSections = 0;
				int currentValidSectionIndex = -1;
				int lastValidSectionIndex = -1;
				int row = 1;
				// One-based: the blank row after the sheet's last used row, which closes a section
				// still open there.
				int lastRow = mExcelDoc.GetLastRow(0) + 2;
				// Scanning runs down column A until an end marker, until every configured section
				// has been closed, until a header check fails, or past lastRow.
				while(!endDocument && (foundSections != OutputSecCollecionLength && validNewSearch != false) && row <= lastRow)
				{
					sectionText = GetCellValue(row, 1);
					if(sectionText != kEndExcelDocumentFlagHE && 
						sectionText != kEndExcelDocumentFlagEN)
					{
						currentValidSectionIndex = ValidSection(sectionText);
						if(currentValidSectionIndex != -1)
						{
							emptySection = false;
							// A new title directly after an open section closes the previous one
							// at the row above, so sections need no blank row between them.
							if(lastValidSectionIndex != -1)
							{
								outputSectionsCollection[lastValidSectionIndex].EndRow = row - 1;
								foundSections++;
								outExistingSections.Add(outputSectionsCollection[lastValidSectionIndex]);
								outputSectionsCollection[lastValidSectionIndex].SectionFound = true;
								lastValidSectionIndex = -1;
							}
							tempOutputXMLSection = outputSectionsCollection[currentValidSectionIndex];
							// The pre-increment moves row onto the header row only when HasHeader
							// is true, so data starts on the row after the header. For a section
							// without a header, data starts on the row after the title.
							if((tempOutputXMLSection.HasHeader &&
								ValidateColumns(++row, tempOutputXMLSection.HeaderID, out outErrorString))||
								!tempOutputXMLSection.HasHeader)
							{
								tempOutputXMLSection.StartRow = row + 1;
							}
							else
							{
								// ValidateColumns fills outErrorString only on failure, so a
								// non-empty message ends the search.
								if(outErrorString != String.Empty)
								{
									validNewSearch = false;
								}
							}
							lastValidSectionIndex = currentValidSectionIndex;
						}
						else if(sectionText == string.Empty)
						{
							if(emptySection == false)
							{
								tempOutputXMLSection = outputSectionsCollection[lastValidSectionIndex];
								tempOutputXMLSection.EndRow = row - 1;
								foundSections++;
								outExistingSections.Add(outputSectionsCollection[lastValidSectionIndex]);
								outputSectionsCollection[lastValidSectionIndex].SectionFound = true;
								lastValidSectionIndex = -1;
								emptySection = true;
							}
						}
						else
						{
							// Non-title text marks the current section as still having content, so
							// the next blank row or end marker closes it.
							if(lastValidSectionIndex != -1)
							{
								emptySection = false;
							}
						}
					}
					else
					{
						endDocument = true;
						// The end marker closes any section that is still open, ending it at the
						// row before the marker.
						if(emptySection == false)
						{
							tempOutputXMLSection = outputSectionsCollection[lastValidSectionIndex];
							tempOutputXMLSection.EndRow = row - 1;
							foundSections++;
							outExistingSections.Add(outputSectionsCollection[lastValidSectionIndex]);
							outputSectionsCollection[lastValidSectionIndex].SectionFound = true;
							lastValidSectionIndex = -1;
							emptySection = true;
						}
					}
					row++;
				}
				if(validNewSearch == true)
				{
					// The count must fall between the number of mandatory sections and the total.
					// Example: 5 configured with 2 optional accepts 3 to 5.
					if(foundSections < OutputSecCollecionLength - optionalSections ||
						foundSections > OutputSecCollecionLength)
					{
						outErrorString = "Number of sections in the excel file does not match " +
							"the number of sections in the config file";
						retVal = false;						
					}
				}
				else
				{
					retVal = validNewSearch;
				}
				// This also replaces outErrorString, so a count or header error found above is
				// overwritten by an empty or missing-section message.
				retVal = retVal && !this.CheckNonOptionalSectionMissing(out outErrorString);
				if(retVal && !validNewSearch)
				{
					outErrorString = "Failed to validate the excel file";
					retVal = false;
				}
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// check whether the text is valid section name
		/// </summary>
		/// <param name="inText">the text to search for</param>
		/// <returns>zero based index of the section in the collection, -1 if section not found</returns>
		private int ValidSection(string inText)
		{
			int retVal = -1;
			try
			{
				bool found = false;
				OutputXMLSection[] outputSectionsCollection = mExcel2XML.OutputXMLSections;
				OutputXMLSection tempOutputSection = null;
				for(int i = 0; i < outputSectionsCollection.Length && found == false; i++)
				{
					tempOutputSection = outputSectionsCollection[i];
					if(string.Compare(inText, tempOutputSection.Text, true) == 0)
					{
						found = true;
						retVal = i;
					}
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// verifies that all non optional sections exist in the excel file
		/// </summary>
		/// <param name="outErrorMessage">returned error string, empty if verification succeeded</param>
		/// <returns>result of verification</returns>
		private bool CheckNonOptionalSectionMissing(out string outErrorMessage)
		{
			bool retVal = false;
			outErrorMessage = string.Empty;
			try
			{
				bool found = false;
				OutputXMLSection[] outputSectionsCollection = mExcel2XML.OutputXMLSections;
				for(int i = 0; i < outputSectionsCollection.Length && found == false; i++)
				{
					if(!outputSectionsCollection[i].OptionalSection &&
						!outputSectionsCollection[i].SectionFound)
					{
						found = true;
						// Only the first missing mandatory section is reported.
						outErrorMessage = string.Format("Section {0} is not optional and was not found in the excel file", outputSectionsCollection[i].SectionElementName);
					}
				}
				// True means a mandatory section is missing, the reverse of the usual success
				// convention.
				retVal = found;
			}
			catch(Exception ex)
			{
				outErrorMessage = outErrorMessage + ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// adding xml of the survey configuration to the xml preparation
		/// </summary>
		/// <param name="outErrorString">out param describing the error</param>
		/// <returns>sucess or failure</returns>
		private bool AddSurveyCFGFile(out string outErrorString)
		{
			bool retVal = false;
			outErrorString = String.Empty;
			try
			{
				XmlDocument surveyConfigXMLDoc = new XmlDocument();
				// A null resolver stops external DTDs and entities in the survey configuration
				// from being fetched.
				surveyConfigXMLDoc.XmlResolver = null;
				surveyConfigXMLDoc.LoadXml(mSurveyConfiguration);
				// Only the root's inner XML is copied into "main", without the root element itself.
				mXMLTextWriter.WriteRaw(surveyConfigXMLDoc.DocumentElement.InnerXml);
				retVal = true;
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}			
			return retVal;
		}

		/// <summary>
		/// writes the sections into the XML output file
		/// </summary>
		/// <param name="outErrorString">out param stating the error message</param>
		/// <param name="inExistingSections">existing sections that were found in the excel file (zero based)</param>
		/// <returns>sucess or failure</returns>
		private bool WriteSections(ref string outErrorString, ArrayList inExistingSections)
		{
			bool retVal = false;
			try
			{
				bool performed = true;
				// Sections are written in the order they appear in the sheet, not in configuration
				// order.
				OutputXMLSection[] existingSections = (OutputXMLSection[])inExistingSections.ToArray(typeof(OutputXMLSection));
				OutputXMLSection tempSection = null;
				Column[] currentColumns = null;
				for(int i = 0; i < existingSections.Length && performed != false; i++)
				{
					tempSection = existingSections[i];
					currentColumns = mExcel2XML.GetHeaderColumns(tempSection.HeaderID);
					performed = WriteSection(currentColumns, tempSection, ref outErrorString);
				}
				retVal = performed;
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// write all the rows in the excel sect in the XML output
		/// </summary>
		/// <param name="inColumnValidation">columns to support in header</param>
		/// <param name="inOutputXMLSection">output xml section data</param>
		/// <param name="outErrorString">out param stating the error message</param>
		/// <returns>sucess or failure</returns>
		private bool WriteSection(Column[] inColumnValidation, OutputXMLSection inOutputXMLSection, ref string outErrorString)
		{
			bool retVal = false;
			try
			{
				string tempString = string.Empty;
				int index = -1;
				// One section element is written per found section, with one item element per row
				// from StartRow to EndRow inclusive. A section with no data rows produces an empty
				// element.
				mXMLTextWriter.WriteStartElement(inOutputXMLSection.SectionElementName);
				Column cellColumn = null;
				for(int i = inOutputXMLSection.StartRow; i <= inOutputXMLSection.EndRow; i++)
				{
					mXMLTextWriter.WriteStartElement(inOutputXMLSection.ItemElementName);
					foreach(Column column in inColumnValidation)
					{
						if(column != null && column.MappingData != null)
						{
							if(column.MappingData.IsAttribute)
							{
								index = LetterToNumberIndexConvertor(column.Index);
								tempString = GetCellValue(i, index);
								// Large numbers can come back in scientific notation. This is only
								// warned about in the error string, and the value is still written
								// unchanged.
								if(tempString.IndexOf("E+") != -1)
								{
									outErrorString = outErrorString + String.Format("\r\nrow {0} column {1} is not in a good number format and will generate E+.. output.", i, column.Index);
								}
								mXMLTextWriter.WriteAttributeString(column.MappingData.Text, tempString);
							}
							else
							{
								// If several columns map to element text, only the last one is
								// written.
								cellColumn = column;
							}
						}
					}
					// Attributes must be written before the text content, so the text column is
					// handled after the attribute loop.
					if(cellColumn != null)
					{
						index = LetterToNumberIndexConvertor(cellColumn.Index);
						tempString = GetCellValue(i, index);
						mXMLTextWriter.WriteString(tempString);
					}
					mXMLTextWriter.WriteEndElement();
				}
				mXMLTextWriter.WriteEndElement();
				retVal = true;
			}
			catch(Exception ex)
			{
				outErrorString = outErrorString + ex.ToString();
			}
			return retVal;
		}	
		#endregion Methodes

	}


	/// <summary>
	/// Main Configuration object
	/// </summary>
	[Serializable()]
	[XmlRootAttribute("Configuration", Namespace="", IsNullable=false)]
	public class Excel2XMLSurveyConfiguration
	{
		#region Member Variables
		/// <summary>
		/// XmlSerializer handles only public members, so these attributes on private fields have no
		/// effect. The public properties are serialized under their own names.
		/// </summary>
		[XmlElement("Name")]
		private string mName = string.Empty;

		[XmlElement("ClientData")]
		private string mClientData = string.Empty;

		[XmlArray("Headers")]
		[XmlArrayItem("Header")]
		private Header[] mHeaders;
		
		[XmlArray("OutputXMLSections")]
		[XmlArrayItem("OutputXMLSection")]
		private OutputXMLSection[] mOutputXMLSections;

		[XmlElement("SurveyCFGFile")]
		private string mSurveyCFGFile = string.Empty;
		#endregion Member Variables

		#region Member Properties
		/// <summary>
		/// Name of configuration object for this client and survey data
		/// </summary>
		public string Name
		{
			get	{return mName;}
			set	{mName = value;}
		}

		/// <summary>
		/// data to idetify client and survey data
		/// </summary>
		public string ClientData
		{
			get	{return mClientData;}
			set	{mClientData = value;}
		}

		/// <summary>
		/// static Headers that define input
		/// </summary>
		public Header[] Headers
		{
			get	{return mHeaders;}
			set	{mHeaders = value;}
		}

		/// <summary>
		/// Xml sections to build from the excel input
		/// </summary>
		public OutputXMLSection[] OutputXMLSections
		{
			get	{return mOutputXMLSections;}
			set	{mOutputXMLSections = value;}
		}

		/// <summary>
		/// SurveyCFG.xml file - PST file to add to the input xml
		/// </summary>
		public string SurveyCFGFile
		{
			get	{return mSurveyCFGFile;}
			set	{mSurveyCFGFile = value;}
		}
		#endregion Member Properties

		/// <summary>
		/// The parameter holds XML text, not a file path; the overload of SetConfigFile that takes
		/// a string passes its argument straight in here.
		/// </summary>
		static public bool DeserializeExcelFiles(string inConfigurationString, out Excel2XMLSurveyConfiguration outExcel2XMLSurveyConfiguration, out string outErrorMessage)
		{
			bool retVal = false;
			StringReader serializeString = null;
			XmlTextReader reader = null;
			outExcel2XMLSurveyConfiguration = null;
			outErrorMessage = string.Empty;
			try
			{
				serializeString = new StringReader(inConfigurationString);
				XmlSerializer deserializer = new XmlSerializer(typeof(Excel2XMLSurveyConfiguration));
				reader = new XmlTextReader(serializeString);
				// A null resolver stops external entities from being fetched while the
				// configuration is deserialized.
				reader.XmlResolver = null;
				outExcel2XMLSurveyConfiguration = (Excel2XMLSurveyConfiguration) deserializer.Deserialize(reader);				

				retVal = true;
			}
			catch(Exception ex)
			{
				outErrorMessage = ex.ToString();
			}
			finally
			{
				if(serializeString != null)
				{
					serializeString.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
			}
			return retVal;
		}

		public override string ToString()
		{
			return mName;
		}
	}

	public class Header
	{
		#region Member Variables
		private int mID = -1;

		private Column[] mColumns;
		#endregion Member Variables

		[XmlAttribute("ID")]
		public int ID
		{
			get	{return mID;}
			set	{mID = value;}
		}

		/// <summary>
		/// columns in header
		/// </summary>
		[XmlElement("Column", typeof(Column))]
		public Column[] Columns
		{
			get	{return mColumns;}
			set	{mColumns = value;}			
		}
	}

	public class Column
	{
		#region Member Variables
		[XmlElement("Index", typeof(string))]
		private string mIndex = string.Empty;

		[XmlElement("Text", typeof(string))]
		private string mText = string.Empty;

		[XmlElement("MappingData", typeof(MappingData))]
		private MappingData mMappingData = null;
		#endregion Member Variables

		/// <summary>
		/// Index of the column
		/// </summary>
		public string Index
		{
			get {return mIndex;}
			set	{mIndex = value;}
		}

		/// <summary>
		/// header text
		/// </summary>
		public string Text
		{
			get {return mText;}
			set	{mText = value;}			
		}

		/// <summary>
		///Xml section to build
		/// </summary>
		public MappingData MappingData
		{
			get	{return mMappingData;}
			set	{mMappingData = value;}
		}
	}

	public class MappingData
	{
		#region Member Variables
		[XmlElement("IsAttribute", typeof(bool))]
		private bool mIsAttribute = false;

		[XmlElement("Text", typeof(string))]
		private string mText = string.Empty;
		#endregion Member Variables

		/// <summary>
		/// Is the text as an attribute
		/// </summary>
		public bool IsAttribute
		{
			get	{return mIsAttribute;}
			set	{mIsAttribute = value;}
		}

		/// <summary>
		/// XML mapping
		/// </summary>
		public string Text
		{
			get	{return mText;}
			set	{mText = value;}
		}
	}
	
	public class OutputXMLSection
	{
		#region Member Variables
		[XmlElement("SectionElementName")]
		private string mSectionElementName = string.Empty;

		[XmlElement("ItemElementName")]
		private string mItemElementName = string.Empty;

		[XmlElement("Text", typeof(string))]
		private string mText = string.Empty;

		[XmlElement("HasHeader", typeof(bool))]
		private bool mHasHeader = false;

		[XmlElement("HeaderID", typeof(int))]
		private int mHeaderID = -1;

		/// <summary>
		/// The element is spelled "OptinalSection", so any configuration XML must use that exact
		/// spelling.
		/// </summary>
		[XmlElement("OptinalSection", typeof(bool))]
		private bool mOptionalSection = false;

		/// <summary>
		/// These hold per-run scan results and are kept out of serialization.
		/// </summary>
		[XmlIgnore]
		private int mStartRow = -1;

		[XmlIgnore]
		private int mEndRow = -1;

		[XmlIgnore]
		private bool mSectionFound = false;
		#endregion Member Variables

		/// <summary>
		/// XML section prefix
		/// </summary>
		public string SectionElementName
		{
			get	{return mSectionElementName;}
			set	{mSectionElementName = value;}
		}

		/// <summary>
		/// XML entry prefix
		/// </summary>
		public string ItemElementName
		{
			get	{return mItemElementName;}
			set	{mItemElementName = value;}
		}

		/// <summary>
		/// Section text defined in survey excel - AccessDetails, UnitDescription, DwellingUnit, ...
		/// </summary>
		public string Text
		{
			get	{return mText;}
			set	{mText = value;}
		}

		/// <summary>
		/// Start row (for iteration) in Excel
		/// </summary>
		public int StartRow
		{
			get	{return mStartRow;}
			set	{mStartRow = value;}
		}

		/// <summary>
		/// End row (for iteration) in Excel
		/// </summary>
		public int EndRow
		{
			get	{return mEndRow;}
			set	{mEndRow = value;}
		}

		/// <summary>
		/// Indicates if to parse the headers in this section
		/// </summary>
		public bool HasHeader
		{
			get	{return mHasHeader;}
			set	{mHasHeader = value;}
		}

		/// <summary>
		/// Headers that belong with this section
		/// </summary>
		public int HeaderID
		{
			get	{return mHeaderID;}
			set	{mHeaderID = value;}
		}

		/// <summary>
		/// If the section is optinal
		/// </summary>
		public bool OptionalSection
		{
			get	{return mOptionalSection;}
			set	{mOptionalSection = value;}
		}

		/// <summary>
		/// indicates whether the section exists in the current excel file
		/// </summary>
		public bool SectionFound
		{
			get {return mSectionFound;}
			set {mSectionFound = value;}
		}
	}
}

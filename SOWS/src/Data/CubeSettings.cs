/*
 * Describes a cube's layout as an object graph that XmlSerializer turns to and from XML text. The
 * layout covers its fact columns, measurements, dimensions and the join rules between cubes.
 * CubeSettings is the XML root and holds arrays of CubeColumn-based items (plain facts,
 * Measurment, Dimension) and CubeJoinInfo entries, which in turn hold CubeColumnPair and
 * CubeSubSelect lists. The two static methods do the conversion. Reading turns the input string
 * into UTF-8 bytes and deserializes them from a MemoryStream; writing produces indented UTF-8 XML
 * in memory and decodes it back to a string. Measurment and Dimension classify their free-text
 * Type, such as BIGINT or NVARCHAR, by substring search.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System.IO;

namespace SOWS.Data
{
	/// <summary>
	/// Aggregation for a measurement. Each Measurment starts at None (-1), while
	/// CubeSettings.DefaultCalc starts at Sum.
	/// </summary>
	public enum eMeasuremnetCalc
	{
		None		= -1,
		Sum			= 0,
		Count		= 1,
		Average		= 2,
		Min			= 3,
		Max			= 4,
		Deviation	= 5,
		Variance	= 6,
		Last		= 7,
		Score		= 8
	}
	/// <summary>
	/// XML root for one cube's definition. Element names come from the attribute strings below, not
	/// the property names, so changing one of those strings stops existing documents from reading
	/// back.
	/// </summary>
	[Serializable]
	[XmlRoot("CubeSettings", Namespace="", IsNullable=false)]
	public class CubeSettings
	{
		private eMeasuremnetCalc			mDefaultCal				= eMeasuremnetCalc.Sum;
		/// <summary>
		/// These arrays stay null unless a caller sets them or the XML contains their wrapper
		/// element, so callers must check for null before iterating.
		/// </summary>
		private CubeColumn[]				mFacts					= null;
		private CubeJoinInfo[]				mJoinCubeInfo			= null;
		private Measurment[]				mMeasurments			= null;
		private Dimension[]					mDimensions				= null;
		private bool                mDeleteLinesOnUnmerge     = false;
		private bool                mReplaceRowsOnMerge       = false;
		private string[]					mDimensionTransTableColumnNames			= null;
		private bool						mIsVirtual				= false;
		private string						mTableName				= string.Empty;
		/// <summary>
		/// Both default to true, so a document that omits SupportHistory or SupportTotals still
		/// yields true.
		/// </summary>
		private bool						mSupportHistory			= true;
		private bool						mSupportTotals			= true;
		private string						mDimensionTranslationTableName			= string.Empty;

		public CubeSettings()
		{
		}

		/// <summary>
		/// Has no XmlElement attribute, so it is written under its property name as an enum name
		/// such as Sum.
		/// </summary>
		public eMeasuremnetCalc DefaultCalc
		{
			get
			{
				return mDefaultCal;
			}
			set
			{
				mDefaultCal = value;
			}
		}
		[XmlElement("DimensionTranslationTableName")]
		public string DimensionTranslationTableName
		{
			get
			{
				return mDimensionTranslationTableName;
			}
			set
			{
				mDimensionTranslationTableName = value;
			}
		}
		/// <summary>
		/// Written as a JoinInfos wrapper with one JoinInfo child per entry. CubeJoinInfo uses
		/// public fields, so those field names become its child element names.
		/// </summary>
		[XmlArray("JoinInfos")]
		[XmlArrayItem("JoinInfo")]
		public CubeJoinInfo[] JoinInfo
		{
			get
			{
				return mJoinCubeInfo;
			}
			set
			{
				mJoinCubeInfo = value;
			}
		}
		/// <summary>
		/// Each Fact is a plain CubeColumn: the column name is the element text and its other
		/// settings are attributes.
		/// </summary>
		[XmlArrayItem("Fact")]
		[XmlArray("Facts")]
		public CubeColumn[] Facts
		{
			get
			{
				return mFacts;
			}
			set
			{
				mFacts = value;
			}
		}
		/// <summary>
		/// The XML is spelled Measurements/Measurement, unlike the property name, and documents
		/// must use that spelling.
		/// </summary>
		[XmlArray("Measurements")]
		[XmlArrayItem("Measurement")]
		public Measurment[] Measurments
		{
			get
			{
				return mMeasurments;
			}
			set
			{
				mMeasurments = value;
			}
		}
		[XmlArray("Dimensions")]
		[XmlArrayItem("Dimension")]
		public Dimension[] Dimensions
		{
			get
			{
				return mDimensions;
			}
			set
			{
				mDimensions = value;
			}
		}
		[XmlArray("DimensionTransTableColumnNames")]
		[XmlArrayItem("DimensionTransTableColumnName")]
		public string[] DimensionTransTableColumnNames
		{
			get
			{
				return mDimensionTransTableColumnNames;
			}
			set
			{
				mDimensionTransTableColumnNames = value;
			}
		}
		[XmlElement("SupportHistory")]
		public bool SupportHistory
		{
			get
			{
				return mSupportHistory;
			}
			set
			{
				mSupportHistory = value;
			}
		}
		[XmlElement("SupportTotals")]
		public bool SupportTotals
		{
			get
			{
				return mSupportTotals;
			}
			set
			{
				mSupportTotals = value;
			}
		}
		[XmlElement("DeleteLinesOnUnmerge")]
		public bool DeleteLinesOnUnmerge
		{
			get
			{
				return mDeleteLinesOnUnmerge;
			}
			set
			{
				mDeleteLinesOnUnmerge = value;
			}
		}
		
		[XmlElement("IsVirtual")]
		public bool IsVirtual
		{
			get
			{
				return mIsVirtual;
			}
			set
			{
				mIsVirtual = value;
			}
		}
		
		[XmlElement("ReplaceRowsOnMerge")]
		public bool ReplaceRowsOnMerge
		{
			get
			{
				return mReplaceRowsOnMerge;
			}
			set
			{
				mReplaceRowsOnMerge = value;
			}
		}

		/// <summary>
		/// Parses inXML into a new CubeSettings. On success it returns true with outCubeSettings
		/// set; otherwise it returns false, leaves outCubeSettings null and reports the reason in
		/// outErrorMessage. Exceptions, for example from malformed XML or a null inXML, are caught
		/// rather than thrown.
		/// </summary>
		public static  bool DeSerializeCubeSettings(string inXML, out CubeSettings outCubeSettings, out string outErrorMessage)
		{
			// the function returns true if the deserialization successded, otherwis false.
			bool			retVal			= false;
			MemoryStream	mem				= null;

			outErrorMessage					= string.Empty;
			outCubeSettings					= null;
			try
			{
				CubeSettings	cubeSettings	= null;
				XmlSerializer serializer 	= new XmlSerializer(typeof(CubeSettings));
				// The string becomes UTF-8 bytes so the serializer can read it as a stream.
				UTF8Encoding encoder     	= new UTF8Encoding(false);
				byte[] data					= encoder.GetBytes(inXML);

				mem = new MemoryStream(data);

				// deserialize to an object
				cubeSettings = (CubeSettings)serializer.Deserialize(mem);


				// A null result counts as failure with a fixed message, never as success.
				if (cubeSettings != null)
				{
					outCubeSettings				= cubeSettings;
					retVal						= true;
				}
				else
				{
					outErrorMessage	= "Failed to deserialize xml file.";
				}
			}
			catch(Exception ex)
			{
				// Appends the full exception text, including the stack trace, to any message
				// already set.
				outErrorMessage = outErrorMessage + ex.ToString();
			}
			finally
			{
				// Runs on both the success and failure paths, so the stream is closed even when
				// deserialization throws.
				if(mem != null)
				{
					mem.Close();
				}
			}

			return retVal;
		}
		/// <summary>
		/// Writes inCubeSettings as UTF-8 XML and returns it in outXML. outXML stays empty unless
		/// serialization completes; on any exception the method returns false and appends the
		/// exception text to outErrors.
		/// </summary>
		public static bool SerializeCubeSettings(CubeSettings inCubeSettings, 
			out string outXML, 
			out string outErrors)
		{
			// the function returns true if the serialization successded, otherwis false.
			bool			retVal			= false;
			outErrors						= string.Empty;

			MemoryStream 						mem 	= null;
			XmlSerializer serializer	 		= null;
			XmlTextWriter xmlWriter 			= null;
			Encoding encoding 					= Encoding.UTF8;
			outXML								= string.Empty;

			try
			{
				// Create a MemoryStream..
				mem 			= new MemoryStream();
				serializer 		= new XmlSerializer(typeof(CubeSettings));
				xmlWriter 		= new XmlTextWriter(mem,encoding);

				// Indentation puts each element on its own line; reading the XML back ignores that
				// whitespace.
				xmlWriter.Formatting = Formatting.Indented;

				// Serialize the cube settings to the stream..
				serializer.Serialize(xmlWriter, inCubeSettings);

				// Convert the stream to bytes...
				mem = (MemoryStream)xmlWriter.BaseStream;

				// encode the stream using UTF8..
				outXML = encoding.GetString(mem.ToArray());

				mem.Flush();
				retVal		= true;
			}
			catch(Exception ex)
			{
				outErrors = outErrors + ex.ToString();
			}
			finally
			{
				// Stream and writer are released on both the success and failure paths.
				if(mem != null)
				{
					mem.Close();
				}

				if(xmlWriter != null)
				{
					xmlWriter.Close();
				}
			}

			return retVal;
		}
		
	}
	/// <summary>
	/// Base column description shared by facts, measurements and dimensions. Name is written as the
	/// element's text and every other property as an attribute.
	/// </summary>
	public class CubeColumn
	{
		/// <summary>
		/// Protected so Dimension can read mName and mType directly; -1 is BaseDefaultCube's
		/// starting value.
		/// </summary>
		protected int 			mBaseDefaultCube		= -1;
		protected string 		mBaseName				= string.Empty;
		protected string 		mName					= string.Empty;
		protected string 		mType					= string.Empty;
		protected string 		mDefaultValue			= string.Empty;
		private bool			mNullable				= false;

		public CubeColumn()
		{
		}
		[XmlAttribute("Nullable")]
		public bool Nullable
		{
			get
			{
				return mNullable;
			}
			set
			{
				mNullable = value;
			}
		}
		/// <summary>
		/// XmlText makes the name the element body, e.g. &lt;Fact
		/// Type="int"&gt;Amount&lt;/Fact&gt;.
		/// </summary>
		[XmlText]
		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
		[XmlAttribute("BaseDefaultCube")]
		public int BaseDefaultCube
		{
			get
			{
				return mBaseDefaultCube;
			}
			set
			{
				mBaseDefaultCube = value;
			}
		}
		[XmlAttribute("BaseName")]
		public string BaseName
		{
			get
			{
				return mBaseName;
			}
			set
			{
				mBaseName = value;
			}
		}
		[XmlAttribute("Type")]
		public string Type
		{
			get
			{
				return mType;
			}
			set
			{
				mType = value;
			}
		}
		[XmlAttribute("DefaultValue")]
		public string DefaultValue
		{
			get
			{
				return mDefaultValue;
			}
			set
			{
				mDefaultValue = value;
			}
		}

		/// <summary>
		/// Anything that formats the column as text shows only its name.
		/// </summary>
		public override string ToString()
		{
			return mName;
		}
	}
	/// <summary>
	/// A fact column with an aggregation, a suffix and a conversion setting, written as the
	/// lowercase attributes calc, suffix and convert.
	/// </summary>
	public class Measurment : CubeColumn
	{
		/// <summary>
		/// Coarse numeric kind that TypeEnum derives from Type; it is not written to XML.
		/// </summary>
		public enum MeasurmentType
		{
			None,
			BigInt,
			Decimal,
			Int
		}
		private eMeasuremnetCalc			mCalc		=	eMeasuremnetCalc.None;
		private string	mSuffix		= string.Empty;
		private string	mConvert	= string.Empty;
		public Measurment()
		{
		}
		[XmlAttribute("calc")]
		public eMeasuremnetCalc Calc
		{
			get
			{
				return mCalc;
			}
			set
			{
				mCalc = value;
			}
		}
		[XmlAttribute("suffix")]
		public string Suffix
		{
			get
			{
				return mSuffix;
			}
			set
			{
				mSuffix = value;
			}
		}
		[XmlAttribute("convert")]
		public string Convert
		{
			get
			{
				return mConvert;
			}
			set
			{
				mConvert = value;
			}
		}
		/// <summary>
		/// Classifies Type by case-insensitive substring search in a fixed order. BIGINT is tested
		/// before INT because "BIGINT" also contains "INT", so "bigint" gives BigInt and "smallint"
		/// gives Int. A value such as "nvarchar(50)" matches none of the three and gives None. A
		/// null Type throws here.
		/// </summary>
		[XmlIgnore()]
		public MeasurmentType TypeEnum
		{
			get
			{
				MeasurmentType retVal = MeasurmentType.None;

				if(Type.ToUpper().IndexOf("BIGINT") != -1)
				{
					retVal = MeasurmentType.BigInt;
				}
				else if(Type.ToUpper().IndexOf("DECIMAL") != -1)
				{
					retVal = MeasurmentType.Decimal;
				}
				else if(Type.ToUpper().IndexOf("INT") != -1)
				{
					retVal = MeasurmentType.Int;
				}
				return retVal;
			}
		}
	}
	/// <summary>
	/// Standalone wrapper for an integer list written as Parts/Part. Dimension keeps its own
	/// ExpParts as a string attribute instead of this class.
	/// </summary>
	public class ExpParts
	{
		private int[]	mParts	= null;
		

		[XmlArrayItem("Part")]
		[XmlArray("Parts")]
		public int[] Parts
		{
			get
			{
				return mParts;
			}
			set
			{
				mParts = value;
			}
		}
		
		public ExpParts()
		{
		}
	}
	/// <summary>
	/// A column used to slice the cube. It carries expression, grouping, hierarchy, entity and
	/// known-column settings as attributes, and maps its Type string to parameter kinds or CLR
	/// types.
	/// </summary>
	public class Dimension : CubeColumn
	{
		private bool			mUnique						= false;
		private bool			mIsExp						= false;
		/// <summary>
		/// Unlike the other strings these start as null, and XmlSerializer leaves null attributes
		/// out of the XML.
		/// </summary>
		private string			mExpParts;
		private string			mGroup;
		private bool			mCustomField				= false;
		/// <summary>
		/// -1 means "not set"; CubeDimensionColType and GetParameterType test these values against
		/// -1.
		/// </summary>
		private int				mEntityType					= -1;
		private int				mKnownColumn				= -1;			
		private int				mKnownType					= -1;
		private int				mHierarchyID				= -1;
		private int				mHierarchyItemID			= -1;
		private int				mHierarchyItemType			= -1;
		private bool			mPrimary					= true;
		private int				mIndexGroup					= -1;
		private string			mExp						= string.Empty;
		private bool			mIsVisible					= true;

		public Dimension()
		{
		}
		/// <summary>
		/// KnownColumn takes priority, so a dimension with both KnownColumn and HierarchyItemType
		/// set reports KnownColumn. The result is Unkonwn only when both are -1; HierarchyID and
		/// HierarchyItemID are not consulted.
		/// </summary>
		[XmlIgnore()]
		public eCubeDimensionColType	CubeDimensionColType
		{
			get
			{
				eCubeDimensionColType retVal = eCubeDimensionColType.Unkonwn;
			
				if(mKnownColumn != -1)
				{
					retVal = eCubeDimensionColType.KnownColumn;
				}
				else if(mHierarchyItemType != -1)
				{
					retVal = eCubeDimensionColType.HierarchyColumn;
				}

				return retVal;

			}
		}
		/// <summary>
		/// Wraps the name in square brackets, e.g. Region becomes [Region].
		/// </summary>
		[XmlIgnore()]
		public string FixName
		{
			get
			{
				return string.Format("[{0}]", mName);
			}
		}
		[XmlAttribute("Group")]
		public string Group
		{
			get
			{
				return mGroup;
			}
			set
			{
				mGroup = value;
			}
		}
		[XmlAttribute("ExpParts")]
		public string ExpParts
		{
			get
			{
				return mExpParts;
			}
			set
			{
				mExpParts = value;
			}
		}

		[XmlIgnore()]
		public int[] ExpPartsArr
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[XmlAttribute("IsExp")]
		public bool IsExp
		{
			get
			{
				return mIsExp;
			}
			set
			{
				mIsExp = value;
			}
		}
		[XmlAttribute("Exp")]
		public string Exp
		{
			get
			{
				return mExp;
			}
			set
			{
				mExp = value;
			}
		}
		[XmlAttribute("HierarchyID")]
		public int HierarchyID
		{
			get
			{
				return mHierarchyID;
			}
			set
			{
				mHierarchyID = value;
			}
		}
        
		[XmlAttribute("HierarchyItemID")]
		public int HierarchyItemID
		{
			get
			{
				return mHierarchyItemID;
			}
			set
			{
				mHierarchyItemID = value;
			}
		}
        
		[XmlAttribute("HierarchyItemType")]
		public int HierarchyItemType
		{
			get
			{
				return mHierarchyItemType;
			}
			set
			{
				mHierarchyItemType = value;
			}
		}
		
		[XmlAttribute("EntityType")]
		public int EntityType
		{
			get
			{
				return mEntityType;
			}
			set
			{
				mEntityType = value;
			}
		}
		
		[XmlAttribute("KnownType")]
		public int KnownType
		{
			get
			{
				return mKnownType;
			}
			set
			{
				mKnownType = value;
			}
		}
		
		[XmlAttribute("KnownColumn")]
		public int KnownColumn
		{
			get
			{
				return mKnownColumn;
			}
			set
			{
				mKnownColumn = value;
			}
		}
		[XmlAttribute("Unique")]
		public bool Unique
		{
			get
			{
				return mUnique;
			}
			set
			{
				mUnique = value;
			}
		}

		[XmlAttribute("IsVisible")]
		public bool IsVisible
		{
			get
			{
				return mIsVisible;
			}
			set
			{
				mIsVisible = value;
			}
		}

		[XmlAttribute("IsCustomField")]
		public bool IsCustomField
		{
			get
			{
				return mCustomField;
			}
			set
			{
				mCustomField = value;
			}
		}
		[XmlAttribute("IndexGroup")]
		public int IndexGroup
		{
			get
			{
				return mIndexGroup;
			}
			set
			{
				mIndexGroup = value;
			}
		}
		[XmlAttribute("Primary")]
		public bool Primary
		{
			get
			{
				return mPrimary;
			}
			set
			{
				mPrimary = value;
			}
		}
		/// <summary>
		/// True when GetParameterType reports Tranlated; its success flag and message are ignored.
		/// GetParameterType starts its result at Tranlated and keeps it when no type name matches
		/// or an exception occurs. So an unrecognized Type also makes this true.
		/// </summary>
		public bool IsTranslated
		{
			get
			{
				eParameterType type			= eParameterType.Bit;
				string		   errorMessage = string.Empty;
				this.GetParameterType(out type, out errorMessage);

				return type == eParameterType.Tranlated;

			}
		}

		/// <summary>
		/// Any EntityType other than -1 gives Tranlated whatever Type says. Otherwise Type is
		/// matched case-insensitively by substring in the order BIGINT, DECIMAL, INT, NVARCHAR,
		/// BIT, so "bigint" gives Long and "tinyint" gives Integer. Unmatched names such as
		/// "datetime" or "varchar(20)" return false with a message.
		/// </summary>
		public bool GetParameterType(out eParameterType outType, out string outErrorMessage)
		{
			bool							retVal			= true;
			outType											= eParameterType.Tranlated;
			outErrorMessage									= string.Empty;

			try
			{
				// Checked first, so a column tied to an entity is treated as translated regardless
				// of its database type.
				if(EntityType != -1)
				{
					outType										= eParameterType.Tranlated;
				}
				else if(mType.ToUpper().IndexOf("BIGINT") != -1)
				{
					outType										= eParameterType.Long;
				}
					
				else if(mType.ToUpper().IndexOf("DECIMAL") != -1)
				{
					outType										= eParameterType.Decimal;
				}
				else if(mType.ToUpper().IndexOf("INT") != -1)
				{
					outType										= eParameterType.Integer;
				}
				else if(mType.ToUpper().IndexOf("NVARCHAR") != -1)
				{
					outType										= eParameterType.String;
				}
				else if(mType.ToUpper().IndexOf("BIT") != -1)
				{
					outType										= eParameterType.Bit;
				}
				else
				{
					outErrorMessage = outErrorMessage + "Type: " + mType + " was not found";
					retVal											= false;
				}
			}
			catch(Exception ex)
			{
				outErrorMessage = outErrorMessage + ex.ToString();
				retVal			= false;
			}
							
			return retVal;
		}
		/// <summary>
		/// Uses the same substring order as GetParameterType but has no EntityType or BIT case, so
		/// "bit" returns false with outType null. Examples: "decimal(18,2)" gives Decimal and
		/// "nvarchar(max)" gives String. This overload takes out parameters, so the parameterless
		/// object.GetType stays available beside it.
		/// </summary>
		public bool GetType(out Type outType, out string outErrorMessage)
		{
			bool				retVal				= true;
			outType											= null;
			outErrorMessage									= string.Empty;

			try
			{
				if(mType.ToUpper().IndexOf("BIGINT") != -1)
				{
					outType	= typeof(System.Int64);
				}
					
				else if(mType.ToUpper().IndexOf("DECIMAL") != -1)
				{
					outType	= typeof(System.Decimal);
				}
				else if(mType.ToUpper().IndexOf("INT") != -1)
				{
					outType	= typeof(System.Int32);
				}
				else if(mType.ToUpper().IndexOf("NVARCHAR") != -1)
				{
					outType	= typeof(System.String);
				}
				else
				{
					outErrorMessage = outErrorMessage + "Type: " + mType + " was not found";
					retVal	= false;
				}
			}
			catch(Exception ex)
			{
				outErrorMessage = outErrorMessage + ex.ToString();
				retVal			= false;
			}
							
			return retVal;
		}
	}

	/// <summary>
	/// How the two columns of a CubeColumnPair are compared; Equals is the default.
	/// </summary>
	public enum eCubeColimnPairCompare
	{
		Equals	= 0,
		GT		= 1,
		EGT		= 2,
		LT		= 3,
		ELT		= 4,
		NULL_IfZero	= 5
	}
	/// <summary>
	/// Join between two cubes identified by number. Its public fields are written by XmlSerializer
	/// as child elements named after the fields.
	/// </summary>
	public class CubeJoinInfo
	{
		public int					FirstDefaultCube	= 0;
		public int					SecondDefaultCube	= 0;
		public bool					UseLeftJoin			= false;
		/// <summary>
		/// Has no XmlArray attribute, so its items appear as CubeColumnPair elements inside a
		/// JoinInfo element.
		/// </summary>
		public CubeColumnPair[]		JoinInfo			= null;
		public CubeSubSelect[]		SubSelect			= null;
		
		public CubeJoinInfo()
		{
		}
	}
	/// <summary>
	/// Public fields are written as elements; null strings and arrays are left out of the XML.
	/// </summary>
	public class CubeSubSelect
	{
		public bool IsFirstCube = false;
		public int CubeColumn = 0;
		public string CubeColumnExpression = null;
		public int SubSelectTable = 0;
		public string SubSelectClause = null;
		public int[] SubSelectClauseParts = null;
		public CubeColumnPair[] WhereInfo = null;
	}
	/// <summary>
	/// Result of Dimension.CubeDimensionColType.
	/// </summary>
	public enum eCubeDimensionColType
	{
		Unkonwn				= 0,
		KnownColumn			= 1,
		HierarchyColumn		= 2
	}

	/// <summary>
	/// Two known-column numbers, both 0 by default, related by Compare.
	/// </summary>
	public class CubeColumnPair
	{
		public int							FirstKnownColumn		= 0;
		public int							SecondKnownColumn		= 0;
		public eCubeColimnPairCompare		Compare					= eCubeColimnPairCompare.Equals;
	}

}

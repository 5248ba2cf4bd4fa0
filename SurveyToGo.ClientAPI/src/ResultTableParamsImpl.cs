/*
 * Holds the settings for producing a result table, plus a factory that creates them with the same
 * BaseObject context as itself. The defaults are the Scores table type, a new ResultFilterImpl,
 * exportable and export-as-text flags respected, null handling not respected, and header format
 * "$V".
 */
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;

namespace SurveyToGo.ClientAPI
{
	internal class ResultTableParamsImpl : BaseObject, IResultTableParams
	{
		public ResultTableParamsImpl(BaseObject inBase)
			:base(inBase)
		{
		}

		bool mRespectIsNull = false;
		eResultTableType mTableType = eResultTableType.Scores;
		ResultFilterImpl mFilter = new ResultFilterImpl();
		bool mRespectExportable = true;
		bool mRespectExportAsText = true;

		string mColumnHeaderFormat = "$V";

		/// <summary>
		/// Derived from TableType rather than stored, so at most one of HasResultData and
		/// HasScoreData is true, and both are false for any other table type.
		/// </summary>
		public bool HasResultData
		{
			get { return mTableType == eResultTableType.Results; }
		}

		public bool HasScoreData
		{
			get { return mTableType == eResultTableType.Scores; }
		}

		public eResultTableType TableType
		{
			get
			{
				return mTableType;
			}
			set
			{
				mTableType = value;
			}
		}

		public IResultFilter Filter
		{
			get
			{
				return mFilter;
			}
			// The as cast keeps only ResultFilterImpl instances. Any other IResultFilter
			// implementation is stored as null, and so is a null value.
			set
			{
				mFilter = value as ResultFilterImpl;
			}
		}

		public bool RespectExportable
		{
			get
			{
				return mRespectExportable;
			}
			set
			{
                mRespectExportable = value;
			}
		}

		public bool RespectIsNull
		{
			get
			{
				return mRespectIsNull;
			}
			set
			{
				mRespectIsNull = value;
			}
		}

		public bool RespectExportAsText
		{
			get
			{
				return mRespectExportAsText;
			}
			set
			{
				mRespectExportAsText = value;
			}
		}

		public string ColumnHeaderFormat
		{
			get
			{
				return mColumnHeaderFormat;
			}
			set
			{
				mColumnHeaderFormat = value;
			}
		}

		public string ToXML()
		{
			throw new STGAPINotImplException();
		}

		public void LoadFromXML()
		{
			throw new STGAPINotImplException();
		}
	}


	internal class ResultTableParamsFactoryImpl : BaseObject, IResultTableParamsFactory
	{
		public ResultTableParamsFactoryImpl(BaseObject inBase)
			:base(inBase)
		{
		}

		/// <summary>
		/// Each call returns a fresh instance holding the default settings.
		/// </summary>
		public IResultTableParams CreateNew()
		{
			return new ResultTableParamsImpl(this);
		}

		public IResultTableParams CreateFromXML(string inXML)
		{
			throw new STGAPINotImplException();
		}
	}

}

/*
 * Builds two matching descriptions for each kind of reporting cube. One is a CubeSettings object
 * of facts, dimensions and measurements, serialized to XML by CubeSettings.SerializeCubeSettings.
 * The other is a GroupSummaryFormatInfo that binds report values to the same column names. The
 * public entry points switch on eSOCubeType and hand off to one private Create…GSFInfoFromCube /
 * Generate…CubeXML pair per cube type, while CreateGSFInfoFromCube and GenerateCubeXML build a
 * cube for one measurement of the latest survey. Column layouts come from enum members taken by
 * position together with parallel arrays or CubeColumnInfo lists, then get extended with survey
 * dimensions, project hierarchies and custom fields by helpers that share an index-group counter
 * passed by ref. The builders report failure by returning false with exception text in their error
 * out parameter, except for exceptions thrown before their try block.
 */
namespace EVVAVEL.OperatorConsole
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Globalization;

    using SurveyToGo.Plugins;

    using ALVATRA;
    using SOWS.Data;
    using eMeasuremnetCalc = SOWS.Data.eMeasuremnetCalc;

    /// <summary>
    /// Every member is static and no field is kept between calls, so the builders can be called in
    /// any order. Besides their arguments, they read only the translation-table lookup on
    /// WebServiceTransformer.Globals.ALVATRA that AddHierarchyDimensions uses.
    /// </summary>
    internal static class CubeHelper
    {
        #region Enums
        /// <summary>
        /// Column layout of the per-measurement cube built by GenerateCubeXML and described by
        /// CreateGSFInfoFromCube. Members are read by position through Enum.GetValues. Last repeats
        /// SubmitDay's value, so it adds one extra entry to that array, and the Length - 1 loop in
        /// CreateDefaultDimensions stops after the three real columns.
        /// </summary>
        public enum eCustomCubeDimensions
        { 
		    /// <summary>
		    /// This is the only member passed as an index column in GenerateCubeXML, so its
		    /// dimension gets IndexGroup 1. It is also the primary key, typed int, with the
		    /// SubjectID known type.
		    /// </summary>
		    SubjectID,
            SurveyorName,
            SubmitDay,
            Last = SubmitDay
        }
        #endregion

        #region Public Methods
	    /// <summary>
	    /// Returns the GSF for a default cube type by dispatching on inCube to the matching private
	    /// builder. Each builder catches its own exceptions and reports them as false plus a
	    /// message. An eSOCubeType value with no case below falls through with false, a null GSF
	    /// and a null message, so callers cannot use the message to tell that case apart.
	    /// </summary>
	    public static bool CreateDefaultGSFInfoFromCube(eSOCubeType inCube,
													    eDateType inDateType,
                                                        ASProjectData inProjectData,
                                                        ASSurveyData inASSurveyData,
                                                        int inCubeID,
													    out bool outNullIsGood,
													    out GroupSummaryFormatInfo outGSFInfo,
													    out string outErrorMessage)
	    {
		    bool aRetVal = false;
		    // The outputs are cleared before the switch so that every path leaves them defined,
		    // including the path where no case matches.
		    outGSFInfo		= null;
		    outErrorMessage = null;
		    outNullIsGood   = false;
		    switch(inCube)
		    {
			    // The private builders take the project before the survey, which is the reverse of
			    // this method's parameter order. Keep that in mind when adding a case.
			    case eSOCubeType.ScoreData:
				    aRetVal = CreateScoreGSFInfoFromCube(inProjectData, inASSurveyData, inDateType, inCubeID, out outGSFInfo, out outErrorMessage);
				    break;
			    case eSOCubeType.Attachments:
				    aRetVal = CreateAttachGSFInfoFromCube(inProjectData, inASSurveyData, inDateType, inCubeID, out outGSFInfo, out outErrorMessage);
				    break;
			    case eSOCubeType.AnswerData:
				    aRetVal = CreateAnswersGSFInfoFromCube(inProjectData, inASSurveyData, inDateType, inCubeID, out outGSFInfo, out outErrorMessage);
				    break;
			    case eSOCubeType.Execution:
				    aRetVal = CreateExecutionGSFInfoFromCube(inProjectData, inASSurveyData, inDateType, inCubeID, out outGSFInfo, out outErrorMessage);
				    break;
			    case eSOCubeType.ScoreInfo:
				    aRetVal = CreateScoreInfoGSFInfoFromCube(inProjectData, inASSurveyData, inDateType, inCubeID, out outGSFInfo, out outErrorMessage);
				    break;
                // The virtual answer-score cube has no GSF of its own, so success is reported with
                // outGSFInfo still null.
                case eSOCubeType.VAnswerScoreData:
                    // nothing to do
                    aRetVal = true;
                    // This flag tells the caller that the null GSF above is expected and is not an
                    // error. It is set only for the virtual cube.
                    outNullIsGood = true;
                    break;
		    }
		    return aRetVal;
	    }

        /// <summary>
        /// Produces the cube name and serialized XML for a default cube type by dispatching to one
        /// Generate…CubeXML method per type. As in the GSF dispatcher, a type with no case returns
        /// false with every output left null.
        /// </summary>
        public static bool GenerateDefaultCubeXML(eSOCubeType inCube, eDateType inDateType, ASProjectData inASProjectData, out string outCubeName, out string outXML, out bool outIsVirtual, out string outErrorMessage)
        {
            bool aRetVal    = false;
            outCubeName     = null;
            outXML          = null;
            outErrorMessage = null;
            // This defaults to false and is raised only for VAnswerScoreData. It is set before
            // generation runs, so it reads true even when that generation fails.
            outIsVirtual    = false;

            switch (inCube)
            {
                case eSOCubeType.ScoreData:
                    aRetVal = GenerateScoreCubeXML(inASProjectData, inDateType, out outCubeName, out outXML, out outErrorMessage);
                    break;
                case eSOCubeType.Attachments:
                    aRetVal = GenerateAttachCubeXML(inASProjectData, inDateType, out outCubeName, out outXML, out outErrorMessage);
                    break;
                case eSOCubeType.AnswerData:
                    aRetVal = GenerateAnswersCubeXML(inASProjectData, inDateType, out outCubeName, out outXML, out outErrorMessage);
                    break;
                case eSOCubeType.Execution:
                    aRetVal = GenerateExcutionCubeXML(inASProjectData, inDateType, out outCubeName, out outXML, out outErrorMessage);
                    break;
                case eSOCubeType.ScoreInfo:
                    aRetVal = GenerateScoreInfoCubeXML(inASProjectData, inDateType, out outCubeName, out outXML, out outErrorMessage);
                    break;
                case eSOCubeType.VAnswerScoreData:
                    outIsVirtual = true;
                    aRetVal = GenerateVAnswersCubeXML(inASProjectData, inDateType, out outCubeName, out outXML, out outErrorMessage);
                    break;
            }
            return aRetVal;
        }

        /// <summary>
        /// Builds the GSF for the per-measurement cube that GenerateCubeXML describes. The
        /// measurement at inMeasurmentIndex selects a count value, and every measurement that
        /// shares it takes part. Any exception, including a bad index, is caught and turned into
        /// false with the exception text.
        /// </summary>
        public static bool CreateGSFInfoFromCube(ASProjectData inASProjectData, ASSurveyData inASSurveyData, eDateType inDateType, int inCubeID, int inMeasurmentIndex, out GroupSummaryFormatInfo outGSFInfo, out string outErrorMessage)
        {
            bool aRetVal = true;
            outErrorMessage = string.Empty;
            outGSFInfo = null;

            try
            {
                // inASSurveyData must be non-null and the index must fall within MeasurmentList
                // here. Otherwise the exception lands in the catch below and the method returns
                // false.
                int aCountValue = inASSurveyData.MeasurmentList[inMeasurmentIndex].CountValue;

                outGSFInfo = new GroupSummaryFormatInfo();
                // The table name is the numeric cube id as text, so cube 42 becomes "42".
                outGSFInfo.SetTableName(inCubeID.ToString());

                // Survey and hierarchy dimensions are marked, but not custom fields. This matches
                // GenerateCubeXML, which builds its dimensions with inAddCustomFields set to
                // false.
                AddDefaultDimensionsGSF(inASSurveyData, inASProjectData, outGSFInfo);
                AddHierarchyDimensionsGSF(inASProjectData, outGSFInfo);

                // The three column names come from eCustomCubeDimensions, which gives the same
                // names CreateDefaultDimensions uses for this cube. The "yyyy-MM-dd" format yields
                // ten characters, for example 2020-01-31, which fits the nvarchar(10) type that
                // GenerateCubeXML gives SubmitDay.
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SubjectID, eCustomCubeDimensions.SubjectID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SurveyorName, eCustomCubeDimensions.SurveyorName.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.FmtDate, eCustomCubeDimensions.SubmitDay.ToString(), "yyyy-MM-dd");

                outGSFInfo.AddGroupingUDF(GeneralUDF.eUDFTypes.aspvNeUDFGroup.ToString(), "Group");

                // Collects every measurement whose CountValue equals the selected one, the
                // selected one included. For example, CountValues [3, 3, 5] with index 0 give two
                // matches, and index 2 gives one. GenerateCubeXML applies the same filter, so the
                // cube's measurement columns and this GSF agree.
                List<MeasurmentUDF> aList = new List<MeasurmentUDF>();
                if(inASSurveyData != null)
                {
                    foreach( MeasurmentUDF aMeasurment in inASSurveyData.MeasurmentList )
                    {
                        if( aMeasurment.CountValue == aCountValue )
                        {
                            aList.Add(aMeasurment);
                        }
                    }
                }

                // Only a single match switches the GSF into answer calc mode on that measurement's
                // field. With two or more matches, no calc mode is set here and only the count UDF
                // value below is applied.
                if( aList.Count == 1 )
                {
                    outGSFInfo.SetCalcModeAnswer(aList[0].FieldName);
                }
                outGSFInfo.SetCountUDFValue(aCountValue.ToString());

                // InitAfterManualFill comes last, after every table name, UDF and flag has been
                // set. Each Create method in this class follows the same order.
                outGSFInfo.mDateType = inDateType;
                outGSFInfo.mUseVisitDate = true;
                outGSFInfo.InitAfterManualFill();
            }
            catch (System.Exception aEx)
            {
                // The full exception text, stack included, becomes the error message, and the
                // partly filled outGSFInfo is still returned alongside false.
                outErrorMessage = aEx.ToString();
                aRetVal = false;
            }
            return aRetVal;
        }

        /// <summary>
        /// Serializes a cube with one measurement column per survey measurement that shares the
        /// count value of the measurement at inMeasurmentIndex. The cube is named after the project
        /// and that measurement's field. The survey used is always the project's last one.
        /// </summary>
        public static bool GenerateCubeXML(ASProjectData inASProjectData, eDateType inDateType, int inMeasurmentIndex, out string outCubeName, out string outXML, out string outErrorMessage)
        {
            bool aRetVal = false;
            outXML = string.Empty;
            outCubeName = string.Empty;

            CubeSettings aCubeSettings = new CubeSettings();

            // This call runs before the try block, so an exception here reaches the caller instead
            // of becoming outErrorMessage.
            ASSurveyData aSurvey = inASProjectData.GetLastSurveysData();

            try
            {
                // A bad index throws here, inside the try, which leaves aRetVal false and puts the
                // exception text in outErrorMessage.
                int aCountValue = aSurvey.MeasurmentList[inMeasurmentIndex].CountValue;

                // Joins the FixString results of the project name and the selected measurement's
                // field name with an underscore, giving a name of the form Project_Field.
                outCubeName = string.Format("{0}_{1}", Utils.FixString(inASProjectData.ProjectName), Utils.FixString(aSurvey.MeasurmentList[inMeasurmentIndex].FieldName));
                // Every generator in this class uses the same translation table name and the same
                // four translation column names, set a little further down.
                aCubeSettings.DimensionTranslationTableName = "TranTab";

                //facts
                CubeColumn[] aFacts = new CubeColumn[1];
                // One fact column is made, named after the date type and typed int. The cast Date
                // value has to be 0 to address this one-element array; any other value throws and
                // the method returns false.
                for (int i=0; i < aFacts.Length; i++)
                {
                    aFacts[i] = new CubeColumn();
                }
                aFacts[(int)ExecutionSurveyCubeKnownColumnsFacts.Date].Name = inDateType.ToString();
                aFacts[(int)ExecutionSurveyCubeKnownColumnsFacts.Date].Type = "int";
                aCubeSettings.Facts = aFacts;

                // These arrays are parallel to eCustomCubeDimensions by position: SubjectID is an
                // int primary key, SurveyorName is nvarchar(256) and SubmitDay is nvarchar(10).
                string[] inDefaultType = new string[] {
                    "int",
                    "nvarchar(256)",
                    "nvarchar(10)"
                };

                bool[] inPK = new bool[] {
                    true,
                    false,
                    false
                };
            

                // A fresh bool array is all false, so no column is nullable.
                // CreateDefaultDimensions also forces primary keys to be non-nullable in any case.
                bool[] inNullable = new bool[inDefaultType.Length];

                // Only position 0 carries a known type. These arrays go into
                // CreateDefaultDimensions with SubjectID as the only index column and with survey
                // and hierarchy dimensions appended, but not custom fields.
                eSOCubeKnownTypes[] inKnownType = new eSOCubeKnownTypes[] {
                    eSOCubeKnownTypes.SubjectID,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                };

                //dimentions
                aCubeSettings.Dimensions = CreateDefaultDimensions<eCustomCubeDimensions>(new eCustomCubeDimensions[] { eCustomCubeDimensions.SubjectID }, inKnownType, inDefaultType, inPK, inNullable, aSurvey, inASProjectData, true, false).ToArray();

                aCubeSettings.DimensionTransTableColumnNames = new string[]
                    {
                        eSOCubeKnownColumns.EntityID.ToString(),
                        eSOCubeKnownColumns.EntityType.ToString(),
                        eSOCubeKnownColumns.EntityName.ToString(),
                        eSOCubeKnownColumns.Order.ToString()
                    };

                 
                // Unlike the per-type generators, this cube sets no DefaultCalc and leaves
                // DeleteLinesOnUnmerge and ReplaceRowsOnMerge at their defaults.
                aCubeSettings.SupportHistory = true;
                aCubeSettings.SupportTotals = true;

                List<MeasurmentUDF> aList = new List<MeasurmentUDF>();
                foreach (MeasurmentUDF aMeasurment in aSurvey.MeasurmentList)
                {
                    if (aMeasurment.CountValue == aCountValue)
                    {
                        aList.Add(aMeasurment);
                    }
                }

                // Each matching measurement becomes a bigint column named by its field name. With
                // the [3, 3, 5] example and index 0, the cube gets two measurement columns.
                Measurment[] aMeasurmentArray = new Measurment[aList.Count];
                for (int i = 0; i < aList.Count; i++)
                {
                    aMeasurmentArray[i] = new Measurment();
                    aMeasurmentArray[i].Name = aList[i].FieldName;
                    aMeasurmentArray[i].Type = "bigint";
                }
                aCubeSettings.Measurments = aMeasurmentArray;

                // Success depends only on serialization. If it fails, the serializer's own message
                // is passed through as outErrorMessage.
                if (CubeSettings.SerializeCubeSettings(aCubeSettings, out outXML, out outErrorMessage))
                {
                    aRetVal = true;
                }
            }
            catch (System.Exception aEx)
            {
                // aRetVal stays false here, so the caller sees failure along with whatever outXML
                // and outCubeName were assigned before the exception.
                outErrorMessage = aEx.ToString();
            }

            return aRetVal;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Holds one dimension column's SQL type, key flag, nullability, known type and optional
        /// default value. The list-based CreateDefaultDimensions overload reads instances of this
        /// class by enum position.
        /// </summary>
        private class CubeColumnInfo
        {
            public string Type;
            public bool IsPK;
            public bool IsNullable;
            public eSOCubeKnownTypes KnownType;
            public string DefaultValue;

            public CubeColumnInfo()
            {
            }

            /// <summary>
            /// Chains to the full constructor with a null default value. A null value is later
            /// skipped, so the dimension gets no DefaultValue.
            /// </summary>
            public CubeColumnInfo(
                    string inType,
                    bool inIsPK,
                    bool inIsNullable,
                    eSOCubeKnownTypes inKnownType)
                : this(inType, inIsPK, inIsNullable, inKnownType, null)
            {
            }
 
            /// <summary>
            /// This factory mirrors the four-argument constructor. The cube generators use it to
            /// build their column lists in one line per column.
            /// </summary>
            public static CubeColumnInfo Create(
                    string inType,
                    bool inIsPK,
                    bool inIsNullable,
                    eSOCubeKnownTypes inKnownType)
            {
                return new CubeColumnInfo(inType, inIsPK, inIsNullable, inKnownType, null);
            }

            public CubeColumnInfo(
                    string inType,
                    bool inIsPK,
                    bool inIsNullable,
                    eSOCubeKnownTypes inKnownType,
                        string inDefaultValue)
            {
                Type         = inType;
                IsPK         = inIsPK;
                IsNullable   = inIsNullable;
                KnownType    = inKnownType;
                DefaultValue = inDefaultValue;
            }

            /// <summary>
            /// This factory mirrors the five-argument constructor. It is used where a column needs
            /// a default value, such as "0".
            /// </summary>
            public static CubeColumnInfo Create(
                    string inType,
                    bool inIsPK,
                    bool inIsNullable,
                    eSOCubeKnownTypes inKnownType,
                        string inDefaultValue)
            {
                return new CubeColumnInfo(inType, inIsPK, inIsNullable, inKnownType, inDefaultValue);
            }
        }
        /// <summary>
        /// Marks each project custom field in the GSF, plus its colour and code companions. The
        /// names and suffixes match the dimensions AddCustomFieldsDimensions creates, so the two
        /// must change together.
        /// </summary>
        private static void AddCustomFieldsGSF(ASProjectData inProjectData, GroupSummaryFormatInfo ioGSFInfo)
        {
            foreach (SOProjectCustomFields aCustom in inProjectData.CustomFields)
            {
                // A field without a translation table (TranTabID -1) passes an empty string and
                // true. A field with one passes "-1" and false, which matches the int dimension
                // that AddCustomFieldsDimensions gives it.
                ioGSFInfo.AddMarkingQIDValue(aCustom.Bind, aCustom.Name, aCustom.TranTabID == -1 ? string.Empty : "-1", aCustom.TranTabID == -1);
                if (aCustom.UseColor)
                {
                    // The colour companion is named with a "_C" suffix, and its value text is the
                    // decimal form of black's ARGB int, which is -16777216.
                    ioGSFInfo.AddMarkingQIDValueColor(aCustom.Bind, aCustom.Name + "_C", Color.Black.ToArgb().ToString());
                }
                if (aCustom.UseCode)
                {
                    // The code companion uses the "_CODE" suffix and always passes "-1" and false,
                    // which pairs with the int "_CODE" dimension.
                    ioGSFInfo.AddMarkingQIDValue(aCustom.Bind, aCustom.Name + "_CODE", "-1", false);
                }
            }
        }

        /// <summary>
        /// Walks hierarchies in the same order and with the same PersonName test as
        /// AddHierarchyDimensions. It marks each location, each named person and each extra item
        /// under the value column that item supplies.
        /// </summary>
        private static void AddHierarchyDimensionsGSF(ASProjectData inProjectData, GroupSummaryFormatInfo ioGSFInfo)
        {
            foreach (SOHierarchy aHierarchyItem in inProjectData.Hierarchies)
            {
                foreach (SOHierarchyItem aItem in aHierarchyItem.Items)
                {
                    ioGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationItemInt, aItem.LocationName, aItem.LocationValueCol);
                    if(!string.IsNullOrEmpty(aItem.PersonName))
                    {
                        ioGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationItemInt, aItem.PersonName, aItem.PersonValueCol);
                    }
                }
                foreach (SOHierarchyItem aItem in aHierarchyItem.ExtraItems)
                {
                    ioGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationItemInt, aItem.LocationName, aItem.LocationValueCol);
                }
            }
        }

        /// <summary>
        /// Marks one UDF value per entry of the survey's DimensionList, in list order, using the
        /// field names AddDefaultDimensions gives the cube columns. A null survey adds nothing.
        /// </summary>
        private static void AddDefaultDimensionsGSF(ASSurveyData inASSurveyData, ASProjectData inProjectData, GroupSummaryFormatInfo ioGSFInfo)
        {
            if (inASSurveyData != null)
            {
                for (int i = 0; i < inASSurveyData.DimensionList.Count; i++)
                {
                    ioGSFInfo.AddMarkingUDFValue(inASSurveyData.DimensionList[i].MarkingValue.ToString(), inASSurveyData.DimensionList[i].FieldName);
                }
            }
        }

        /// <summary>
        /// Appends one dimension per project custom field, plus optional "_C" and "_CODE"
        /// companions, and hands out index groups from the shared counter. Example: with the
        /// counter at 5, it first moves to 6; a plain field then gets group 6 and the counter
        /// becomes 7; a following UseCode field gets no group itself and its "_CODE" companion gets
        /// 7.
        /// </summary>
        private static void AddCustomFieldsDimensions(  ref int ioLastIndexID, 
                                                        ASProjectData inProjectData, 
                                                        List<Dimension> ioList)
        {
            // The counter moves once before any field is processed, so custom-field groups never
            // reuse the last group handed out earlier.
            ioLastIndexID = ioLastIndexID + 1;

            Dimension aNewDim;
            foreach (SOProjectCustomFields aCustom in inProjectData.CustomFields)
            {
                aNewDim = new Dimension();
                aNewDim.Primary = false;
                aNewDim.Name = aCustom.Name;
                aNewDim.IsCustomField = true;
                aNewDim.Group = aCustom.Group;
                // A field bound to a translation table becomes an int column whose EntityType is
                // that table id. Any other field stores text, as ntext when UseBigText is set and
                // nvarchar(512) otherwise, with EntityType -1.
                if (aCustom.TranTabID != -1)
                {
                    aNewDim.EntityType = aCustom.TranTabID;
                    aNewDim.Type = "int";
                }
                else
                {
                    aNewDim.EntityType = -1;
                    if (aCustom.UseBigText)
                    {
                        aNewDim.Type = "ntext";
                    }
                    else
                    {
                        aNewDim.Type = "nvarchar(512)";
                    }
                }

                // Only fields that are neither code nor big text get an index group. For a code
                // field, the group goes to its "_CODE" companion instead. The post-increment hands
                // out the current value and then advances the counter.
                if (!aCustom.UseCode && !aCustom.UseBigText)
                {
                    aNewDim.IndexGroup = ioLastIndexID++;
                }

                ioList.Add(aNewDim);

                // The colour companion is an int column with no index group and no translation
                // table.
                if (aCustom.UseColor)
                {
                    aNewDim = new Dimension();
                    aNewDim.Primary = false;
                    aNewDim.Name = aCustom.Name + "_C";
                    aNewDim.IsCustomField = true;
                    aNewDim.Type = "int";
                    aNewDim.EntityType = -1;
                    ioList.Add(aNewDim);
                }
                // The code companion takes the next index group from the shared counter, so later
                // fields continue after it.
                if (aCustom.UseCode)
                {
                    aNewDim = new Dimension();
                    aNewDim.Primary = false;
                    aNewDim.Name = aCustom.Name + "_CODE";
                    aNewDim.IsCustomField = true;
                    aNewDim.Type = "int";
                    aNewDim.EntityType = -1;
                    aNewDim.IndexGroup = ioLastIndexID++;
                    ioList.Add(aNewDim);
                }
            }
        }

        /// <summary>
        /// Appends one int dimension per hierarchy item, per named person and per extra item. Each
        /// looks up its translation-table entity type by hierarchy id, item id and item type.
        /// Trace: with the counter at 1, a hierarchy moves it to 2; its items use group 2 and their
        /// persons group 3; the counter then becomes 3, and the extra items get 4, 5 and so on.
        /// </summary>
        private static void AddHierarchyDimensions( ref int ioLastIndexID, 
                                                    ASProjectData inProjectData, 
                                                    List<Dimension> ioList)
        {
            string aFileName;
            int aEntityType;
            foreach (SOHierarchy aHierarchyItem in inProjectData.Hierarchies)
            {
                // Each hierarchy opens a new group, so items from different hierarchies never
                // share one.
                ioLastIndexID = ioLastIndexID + 1;

                foreach (SOHierarchyItem aItem in aHierarchyItem.Items)
                {
                    Dimension aNewDim = new Dimension();
                    aNewDim.Primary = false;
                    aNewDim.Name = aItem.LocationName;
                    aNewDim.Type = "int";
                    aNewDim.HierarchyID = aHierarchyItem.ID;
                    aNewDim.HierarchyItemID = aItem.ID;
                    aNewDim.HierarchyItemType = 0;
                    // All location items of one hierarchy share this group, and the counter does
                    // not move inside this loop.
                    aNewDim.IndexGroup = ioLastIndexID;
                    // Item type 0 asks for the location entity. The file name returned by the
                    // lookup is not used.
                    WebServiceTransformer.Globals.ALVATRA.GetTranslationTableEntityIDByHierarchy(aHierarchyItem.ID, aItem.ID, 0, out aEntityType, out aFileName);
                    aNewDim.EntityType = aEntityType;
                    ioList.Add(aNewDim);

                    if (!string.IsNullOrEmpty(aItem.PersonName))
                    {
                        aNewDim = new Dimension();
                        aNewDim.Primary = false;
                        aNewDim.Name = aItem.PersonName;
                        aNewDim.Type = "int";
                        // Persons take the group just above their hierarchy's location group
                        // without moving the counter, so every person of the hierarchy shares it.
                        aNewDim.IndexGroup = ioLastIndexID + 1;
                        aNewDim.HierarchyID = aHierarchyItem.ID;
                        aNewDim.HierarchyItemID = aItem.ID;
                        aNewDim.HierarchyItemType = 1;
                        // Item type 1 asks for the person entity of the same hierarchy item.
                        WebServiceTransformer.Globals.ALVATRA.GetTranslationTableEntityIDByHierarchy(aHierarchyItem.ID, aItem.ID, 1, out aEntityType, out aFileName);
                        aNewDim.EntityType = aEntityType;
                        ioList.Add(aNewDim);
                    }
                }
                // This step moves the counter to the persons' group, so the pre-increment below
                // gives the first extra item the group after it.
                ioLastIndexID = ioLastIndexID + 1;
                foreach (SOHierarchyItem aItem in aHierarchyItem.ExtraItems)
                {
                    Dimension aNewDim = new Dimension();
                    aNewDim.Primary = false;
                    aNewDim.Name = aItem.LocationName;
                    aNewDim.Type = "int";
                    // Each extra item gets a group of its own, because the pre-increment advances
                    // the counter before assigning it.
                    aNewDim.IndexGroup = ++ioLastIndexID;
                    aNewDim.HierarchyID = aHierarchyItem.ID;
                    aNewDim.HierarchyItemID = aItem.ID;
                    aNewDim.HierarchyItemType = 0;
                    WebServiceTransformer.Globals.ALVATRA.GetTranslationTableEntityIDByHierarchy(aHierarchyItem.ID, aItem.ID, 0, out aEntityType, out aFileName);
                    aNewDim.EntityType = aEntityType;
                    ioList.Add(aNewDim);
                }
            }
        }

        /// <summary>
        /// Copies the survey's DimensionList into cube dimensions, using each entry's field name
        /// and SQL type. It does not touch the index-group counter. A null survey adds nothing.
        /// </summary>
        private static void AddDefaultDimensions(   ref int ioLastIndexID, 
                                                    ASSurveyData inASSurveyData,
                                                    ASProjectData inProjectData,
                                                    List<Dimension> ioList)
        {
            if (inASSurveyData != null)
            {
                for (int i = 0; i < inASSurveyData.DimensionList.Count; i++)
                {
                    Dimension aNewDim = new Dimension();
                    aNewDim = new Dimension();
                    aNewDim.Name = inASSurveyData.DimensionList[i].FieldName;
                    aNewDim.Type = inASSurveyData.DimensionList[i].Type;
                    // An empty EntityType leaves the dimension's entity type unset. Any other text
                    // has to parse as an int; otherwise int.Parse throws, and the calling
                    // generator reports the failure through outErrorMessage.
                    if(inASSurveyData.DimensionList[i].EntityType != string.Empty)
                    { 
                        aNewDim.EntityType = int.Parse(inASSurveyData.DimensionList[i].EntityType);
                    }
                    ioList.Add(aNewDim);
                }
            }
        }

        /// <summary>
        /// Turns the members of enum T, taken by position, into dimensions using the parallel
        /// arrays, then optionally appends survey, hierarchy and custom-field dimensions.
        /// inKnownType and inDefaultType must have at least as many entries as the loop runs, and
        /// inPK and inNullable may be null.
        /// </summary>
        private static List<Dimension> CreateDefaultDimensions<T>(  T[] inCreateIndices, 
                                                                    eSOCubeKnownTypes[] inKnownType, 
                                                                    string[] inDefaultType, 
                                                                    bool[] inPK, 
                                                                    bool[] inNullable, 
                                                                    ASSurveyData inASSurveyData, 
                                                                    ASProjectData inProjectData,
                                                                    bool inAddDefaults,
                                                                    bool inAddCustomFields)
        {
            List<Dimension> aRetVal = new List<Dimension>();

            // Enum.GetValues sorts by value and includes aliases, so position i lines up with
            // entry i of each parallel array only when the enum is declared in ascending order.
            T[] aValues = (T[])Enum.GetValues(typeof(T));

            int aIndexGroup = 0;
            Dimension aNewDim;
            // The last value is left out, on the expectation that the enum ends in a sentinel. For
            // eCustomCubeDimensions, four values give three dimensions.
            for( int i = 0; i < aValues.Length - 1; i++ )
            {
                aNewDim = new Dimension();
                aNewDim.Type = inDefaultType[i];
                // Members listed in inCreateIndices get index groups 1, 2, … in enum order. The
                // counter then continues into the appended dimensions.
                if (Array.IndexOf(inCreateIndices, aValues[i]) != -1)
                {
                    aNewDim.IndexGroup = ++aIndexGroup;
                }

                aNewDim.Name = aValues[i].ToString();
                aNewDim.Primary = inPK != null ? inPK[i] : false;
                // A primary key is never nullable, whatever inNullable says. In the score cube,
                // positions 0, 6 and 8 are marked nullable but are also keys, so all three end up
                // non-nullable.
                aNewDim.Nullable = inNullable != null && inPK != null && !inPK[i] ? inNullable[i] : false;
                // KnownColumn records the position in the enum, not the enum's numeric value.
                // GenerateVAnswersCubeXML later compares against it.
                aNewDim.KnownColumn = i;
                if (inKnownType[i] != eSOCubeKnownTypes.Unknown)
                {
                    aNewDim.KnownType = (int)inKnownType[i];
                }
                else
                {
                    // Unknown is stored as -1, and any other known type as its integer value.
                    aNewDim.KnownType = -1;
                }

                aRetVal.Add(aNewDim);
            }

            // The helpers run in a fixed order (survey, hierarchy, custom fields) and share
            // aIndexGroup, so hierarchy and custom-field groups continue after those already
            // handed out.
            if (inAddDefaults)
            {
                AddDefaultDimensions(ref aIndexGroup, inASSurveyData, inProjectData, aRetVal);
                AddHierarchyDimensions(ref aIndexGroup, inProjectData, aRetVal);
            }

            if (inAddCustomFields)
            {
                AddCustomFieldsDimensions(ref aIndexGroup, inProjectData, aRetVal);
            }

            
            return aRetVal;
        }

        /// <summary>
        /// Same algorithm as the array overload, but with each column's settings taken from one
        /// CubeColumnInfo, and with a default value carried over. inCubeColumns must not be null
        /// and must have an entry for every position the loop visits.
        /// </summary>
        private static List<Dimension> CreateDefaultDimensions<T>(  T[] inCreateIndices, 
                                                                    CubeColumnInfo[] inCubeColumns,
                                                                    ASSurveyData inASSurveyData,
                                                                    ASProjectData inProjectData,
                                                                    bool inAddDefaults,
                                                                    bool inAddCustomFields)
        {
            List<Dimension> aRetVal = new List<Dimension>();

            T[] aValues = (T[])Enum.GetValues(typeof(T));

            int aIndexGroup = 0;
            Dimension aNewDim;
            for( int i = 0; i < aValues.Length - 1; i++ )
            {
                aNewDim = new Dimension();
                aNewDim.Type = inCubeColumns[i].Type;
                if (Array.IndexOf(inCreateIndices, aValues[i]) != -1)
                {
                    aNewDim.IndexGroup = ++aIndexGroup;
                }

                aNewDim.Name = aValues[i].ToString();
                aNewDim.Primary = inCubeColumns[i].IsPK;
                // As in the array overload, a primary key is never nullable.
                aNewDim.Nullable = !inCubeColumns[i].IsPK ? inCubeColumns[i].IsNullable : false;
                aNewDim.KnownColumn = i;
                if (inCubeColumns[i].KnownType != eSOCubeKnownTypes.Unknown)
                {
                    aNewDim.KnownType = (int)inCubeColumns[i].KnownType;
                }
                else
                {
                    aNewDim.KnownType = -1;
                }

                // Only a non-empty default is copied, so the answer cube's "0" column gets one
                // while null or empty leave the dimension's default untouched.
                if (!string.IsNullOrEmpty(inCubeColumns[i].DefaultValue))
                {
                    aNewDim.DefaultValue = inCubeColumns[i].DefaultValue;
                }
                aRetVal.Add(aNewDim);
            }

            if (inAddDefaults)
            {
                AddDefaultDimensions(ref aIndexGroup, inASSurveyData, inProjectData, aRetVal);
                AddHierarchyDimensions(ref aIndexGroup, inProjectData, aRetVal);
            }

            if (inAddCustomFields)
            {
                AddCustomFieldsDimensions(ref aIndexGroup, inProjectData, aRetVal);
            }

            return aRetVal;
        }

        #region Attach Cube
        /// <summary>
        /// Builds the GSF for the attachments cube. It marks survey and hierarchy dimensions but
        /// not custom fields, which matches GenerateAttachCubeXML, where inAddCustomFields is
        /// false.
        /// </summary>
        private static bool CreateAttachGSFInfoFromCube(ASProjectData inProjectData, ASSurveyData inASSurveyData, eDateType inDateType, int inCubeID, out GroupSummaryFormatInfo outGSFInfo, out string outErrorMessage)
        {
            bool aRetVal = true;
            outErrorMessage = string.Empty;
            outGSFInfo = null;

            try
            {
                outGSFInfo = new GroupSummaryFormatInfo();
                outGSFInfo.SetTableName(inCubeID.ToString());

                AddDefaultDimensionsGSF(inASSurveyData, inProjectData, outGSFInfo);
                AddHierarchyDimensionsGSF(inProjectData, outGSFInfo);

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SubjectID, eSOAttachmentsCubeKnownColumns.SubjectID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.FmtDate, eSOAttachmentsCubeKnownColumns.SubmitDay.ToString(), "yyyy-MM-dd");
                // The "Number" passed here is the name of the only measurement in
                // GenerateAttachCubeXML, and the other arguments name attachment cube columns.
                // Renaming either side breaks the link.
                outGSFInfo.SetCalcModeImageURLEx(eSOAttachmentsCubeKnownColumns.URL.ToString(), "Number",
                                                 eSOAttachmentsCubeKnownColumns.Type.ToString(), eSOAttachmentsCubeKnownColumns.TypeName.ToString(), 
                                                 eSOAttachmentsCubeKnownColumns.QuestionID.ToString(), eSOAttachmentsCubeKnownColumns.QuestionInternalID.ToString(), 
                                                 eSOAttachmentsCubeKnownColumns.QuetionText.ToString(), eSOAttachmentsCubeKnownColumns.Name.ToString(),
                                                 eSOAttachmentsCubeKnownColumns.Description.ToString(), eSOAttachmentsCubeKnownColumns.AttachID.ToString());
                outGSFInfo.mDateType = inDateType;
                // The attachment, answer, execution and score GSFs set this flag.
                // CreateGSFInfoFromCube and the score-info GSF do not.
                outGSFInfo.mRespectDoNotReport = true;
                outGSFInfo.mUseVisitDate = true;
                outGSFInfo.InitAfterManualFill();
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
                aRetVal = false;
            }
            return aRetVal;
        }

        /// <summary>
        /// Serializes the attachments cube: one int date fact, eleven enum-positioned dimensions
        /// plus survey and hierarchy dimensions, and a counted "Number" measurement.
        /// </summary>
        private static bool GenerateAttachCubeXML(ASProjectData inASProjectData, eDateType inDateType, out string outCubeName, out string outXML, out string outErrorMessage)
        {
            bool aRetVal = false;
            outXML = string.Empty;
            outCubeName = string.Empty;
            CubeSettings aCubeSettings = new CubeSettings();

            ASSurveyData aSurvey = inASProjectData.GetLastSurveysData();

            try
            {

                // The name is the project name followed by "_Attachments".
                outCubeName = string.Format("{0}_{1}", Utils.FixString(inASProjectData.ProjectName), eSOCubeType.Attachments.ToString());
                aCubeSettings.DimensionTranslationTableName = "TranTab";

                //facts
                CubeColumn[] aFacts = new CubeColumn[1];
                // One int fact is named after the date type; the cast Date value must be 0 for
                // this one-element array.
                for (int i = 0; i < aFacts.Length; i++)
                {
                    aFacts[i] = new CubeColumn();
                }
                aFacts[(int)AttachSurveyCubeKnownColumnFacts.Date].Name = inDateType.ToString();
                aFacts[(int)AttachSurveyCubeKnownColumnFacts.Date].Type = "int";
                aCubeSettings.Facts = aFacts;

                string[] inDefaultType = new string[] {
                    "int",
                    "nvarchar(10)",
                    "nvarchar(512)",
                    "int",
                    "nvarchar(64)",
                    "nvarchar(10)",
                    "int",
                    "nvarchar(512)",
                    "nvarchar(256)",
                    "ntext",
                    "int"
                };

                // Positions 0, 2 and 10 are primary keys, so rows are keyed by those three columns
                // together.
                bool[] inPK = new bool[] {
                    true,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    false,
                    false,
                    false,
                    true
                };

                // No column is nullable; all entries default to false.
                bool[] inNullable = new bool[inDefaultType.Length];

                eSOCubeKnownTypes[] inKnownType = new eSOCubeKnownTypes[] {
                    eSOCubeKnownTypes.SubjectID,
                    eSOCubeKnownTypes.SubmitDay,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown
                };



                // SubjectID is the only index column, and custom fields are not appended.
                aCubeSettings.Dimensions = CreateDefaultDimensions<eSOAttachmentsCubeKnownColumns>(new eSOAttachmentsCubeKnownColumns[] { eSOAttachmentsCubeKnownColumns.SubjectID }, inKnownType, inDefaultType, inPK, inNullable, aSurvey, inASProjectData, true, false).ToArray();

                aCubeSettings.DimensionTransTableColumnNames = new string[]
                    {
                        eSOCubeKnownColumns.EntityID.ToString(),
                        eSOCubeKnownColumns.EntityType.ToString(),
                        eSOCubeKnownColumns.EntityName.ToString(),
                        eSOCubeKnownColumns.Order.ToString()
                    };

                aCubeSettings.SupportHistory = true;
                aCubeSettings.SupportTotals = true;
                aCubeSettings.DeleteLinesOnUnmerge = true;
                aCubeSettings.ReplaceRowsOnMerge = true;

                // Count is the default aggregation, and the one int measurement is named "Number"
                // to match the GSF's image calc mode.
                aCubeSettings.DefaultCalc = eMeasuremnetCalc.Count;

                Measurment[] aMeasurments = new Measurment[1];

                aMeasurments[0] = new Measurment();
                aMeasurments[0].Name = "Number";
                aMeasurments[0].Type = "int";
                aCubeSettings.Measurments = aMeasurments;

                if (CubeSettings.SerializeCubeSettings(aCubeSettings, out outXML, out outErrorMessage))
                {
                    aRetVal = true;
                }
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
            }

            return aRetVal;
        }
        #endregion
        #region Answer Cube
        /// <summary>
        /// Builds the GSF for the answer cube. Each grouping or marking UDF binds a special value
        /// to an answer cube column named from eSOAnswerDataCubeKnownColumns, so these names must
        /// match what GenerateAnswersCubeXML creates. Survey, hierarchy and custom-field dimensions
        /// are marked as well.
        /// </summary>
        private static bool CreateAnswersGSFInfoFromCube(ASProjectData inProjectData, ASSurveyData inASSurveyData, eDateType inDateType, int inCubeID, out GroupSummaryFormatInfo outGSFInfo, out string outErrorMessage)
        {
            bool aRetVal = true;
            outErrorMessage = string.Empty;
            outGSFInfo = null;

            try
            {
                outGSFInfo = new GroupSummaryFormatInfo();
                outGSFInfo.SetTableName(inCubeID.ToString());

                AddDefaultDimensionsGSF(inASSurveyData, inProjectData, outGSFInfo);
                AddHierarchyDimensionsGSF(inProjectData, outGSFInfo);
                AddCustomFieldsGSF(inProjectData, outGSFInfo);

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SubjectID, eSOAnswerDataCubeKnownColumns.SubjectID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.FmtDate, eSOAnswerDataCubeKnownColumns.SubmitDay.ToString(), "yyyy-MM-dd");

                // Most bindings pass false as a third argument. The calls for TopicIdx,
                // QuestionIdx, QuestionInternalID, SurveyID and DisplayOrder use the two-argument
                // form instead.
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvLookupBind, eSOAnswerDataCubeKnownColumns.QuestionID.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.QuestionReportTitle, eSOAnswerDataCubeKnownColumns.QuestionTitle.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.ChapterText, eSOAnswerDataCubeKnownColumns.Category.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvQuestionLanguageName, eSOAnswerDataCubeKnownColumns.Question.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.QuestionID, eSOAnswerDataCubeKnownColumns.TopicIdx.ToString());
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvQuestBindExpand, eSOAnswerDataCubeKnownColumns.TopicID.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvAnswerValue, eSOAnswerDataCubeKnownColumns.QuestionIdx.ToString());
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvAnswerCode, eSOAnswerDataCubeKnownColumns.Value.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvClarification, eSOAnswerDataCubeKnownColumns.ValueExt.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvClarification3, eSOAnswerDataCubeKnownColumns.QuestionInternalID.ToString());
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvClarificationOption, eSOAnswerDataCubeKnownColumns.SurveyID.ToString());

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SurveyVersion, eSOAnswerDataCubeKnownColumns.STGVersion.ToString());

                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvAttribName, eSOAnswerDataCubeKnownColumns.CategoryHeirarchy.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvAttribValue, eSOAnswerDataCubeKnownColumns.Topic.ToString(), false);

                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvSkipped, eSOAnswerDataCubeKnownColumns.HasGood.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvRoutingReason, eSOAnswerDataCubeKnownColumns.CategoryDepth.ToString(), false);

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.RoundID, eSOAnswerDataCubeKnownColumns.RoundID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.ScenarioID, eSOAnswerDataCubeKnownColumns.ScenarioID.ToString());

                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvPercentageMin, eSOAnswerDataCubeKnownColumns.CatagoryIdx.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvPercentageMax, eSOAnswerDataCubeKnownColumns.DisplayOrder.ToString());

                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvLookupRespectOrder, eSOAnswerDataCubeKnownColumns.IsNotPerf.ToString(), false);

                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvPoints, eSOAnswerDataCubeKnownColumns.MaxScore.ToString(), false);

                // page info

                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvPageMandCompleted, eSOAnswerDataCubeKnownColumns.HasScore.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvFormNotCompletedReason, eSOAnswerDataCubeKnownColumns.ReportIndex.ToString(), false);

                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvPasswordPageText, eSOAnswerDataCubeKnownColumns.QuestionPerfText.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvFormIncompleteExitQuestion, eSOAnswerDataCubeKnownColumns.QuestionColor.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvVisitedID, eSOAnswerDataCubeKnownColumns.QuestionType.ToString(), false);
                outGSFInfo.AddGroupingUDF(eSpecialQuestionValue.aspqvResultID, eSOAnswerDataCubeKnownColumns.QuestionReportFlags.ToString(), false);

                // The formats are read from the thread's current culture when the GSF is built.
                // Under en-US, for example, they are "M/d/yyyy" and "h:mm tt", so the output
                // depends on the culture in effect at that moment.
                outGSFInfo.SetAnswerDateFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                outGSFInfo.SetAnswerTimeFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);

                // fix defect WV_ITEM_283
                outGSFInfo.mRespectDoNotReport = true;

                // Total, TotalGood and AnswerScore here are the three measurement names
                // GenerateAnswersCubeXML declares. The remaining arguments name answer cube
                // columns.
                outGSFInfo.SetCalcModeAnswerText(eSOAnswerDataCubeKnownColumns.Code.ToString(), eSOAnswerDataCubeKnownColumns.AnswersGoodText.ToString(),
                                                 eSOAnswerDataCubeKnownColumns.IsGood.ToString(), eSOAnswerDataCubeMeasurements.Total.ToString(),
                                                 eSOAnswerDataCubeMeasurements.TotalGood.ToString(), eSOAnswerDataCubeKnownColumns.ShowAsLongText.ToString(),
                                                 eSOAnswerDataCubeKnownColumns.NotRelevantForPerf.ToString(), eSOAnswerDataCubeMeasurements.AnswerScore.ToString(),
                                                 eSOAnswerDataCubeKnownColumns.AnswerColor.ToString(), eSOAnswerDataCubeKnownColumns.AnswerPerfText.ToString(), 
                                                 eSOAnswerDataCubeKnownColumns.Comments.ToString());

                outGSFInfo.mDateType = inDateType;
                outGSFInfo.mUseVisitDate = true;
                outGSFInfo.InitAfterManualFill();
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
                aRetVal = false;
            }
            return aRetVal;
        }

        /// <summary>
        /// Serializes the answer cube: an int date fact, 42 CubeColumnInfo columns that follow
        /// eSOAnswerDataCubeKnownColumns by position, then survey, hierarchy and custom-field
        /// dimensions, and three measurements.
        /// </summary>
        private static bool GenerateAnswersCubeXML(ASProjectData inASProjectData, eDateType inDateType, out string outCubeName, out string outXML, out string outErrorMessage)
        {
            bool aRetVal = false;
            outXML = string.Empty;
            outCubeName = string.Empty;
            CubeSettings aCubeSettings = new CubeSettings();

            ASSurveyData aSurvey = inASProjectData.GetLastSurveysData();

            try
            {

                // The name is the project name followed by "_AnswerData".
                outCubeName = string.Format("{0}_{1}", Utils.FixString(inASProjectData.ProjectName), eSOCubeType.AnswerData.ToString());
                aCubeSettings.DimensionTranslationTableName = "TranTab";

                //facts
                CubeColumn[] aFacts = new CubeColumn[1];
                // One int fact is named after the date type; the cast Date value must be 0 for
                // this one-element array.
                for (int i = 0; i < aFacts.Length; i++)
                {
                    aFacts[i] = new CubeColumn();
                }
                aFacts[(int)AnswerSurveyCubeKnownColumnFacts.Date].Name = inDateType.ToString();
                aFacts[(int)AnswerSurveyCubeKnownColumnFacts.Date].Type = "int";
                aCubeSettings.Facts = aFacts;

                // Positions 0, 2, 7 and 14 form the primary key. Positions 22, 37 and 38–41 are
                // nullable, and position 36 defaults to "0". Adding a column means inserting it
                // here at the same position as its enum member.
                List<CubeColumnInfo> aInfo = new List<CubeColumnInfo>();
                aInfo.Add(CubeColumnInfo.Create("int", true, false, eSOCubeKnownTypes.SubjectID));//KeyField);
                aInfo.Add(CubeColumnInfo.Create("nvarchar(10)", false, false, eSOCubeKnownTypes.SubmitDay));			// Name);UP.
                aInfo.Add(CubeColumnInfo.Create("nvarchar(16)", true, false, eSOCubeKnownTypes.Unknown)); // ItemID
                aInfo.Add(CubeColumnInfo.Create("nvarchar(192)", false, false, eSOCubeKnownTypes.Unknown));		// Question bind
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));					// Question crc
                aInfo.Add(CubeColumnInfo.Create("nvarchar(384)", false, false, eSOCubeKnownTypes.Unknown));		// Question title
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));					// Form bind crc
                aInfo.Add(CubeColumnInfo.Create("int", true, false, eSOCubeKnownTypes.Unknown));					// Form bind crc
                aInfo.Add(CubeColumnInfo.Create("nvarchar(768)", false, false, eSOCubeKnownTypes.Unknown));		// Form Bind
                aInfo.Add(CubeColumnInfo.Create("nvarchar(768)", false, false, eSOCubeKnownTypes.Unknown));		// Order
                aInfo.Add(CubeColumnInfo.Create("nvarchar(128)", false, false, eSOCubeKnownTypes.Unknown));        // ValueText
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));		            // IsNA
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));			// IsSkipped
                aInfo.Add(CubeColumnInfo.Create("nvarchar(16)", false, false, eSOCubeKnownTypes.Unknown));// Value
                aInfo.Add(CubeColumnInfo.Create("int", true, false, eSOCubeKnownTypes.Unknown));                    // Value
                aInfo.Add(CubeColumnInfo.Create("uniqueidentifier"/*UID*/, false, false, eSOCubeKnownTypes.Unknown)); // UID
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));			// Value Col
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));			// ValueText code
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));			// LLMControl
                aInfo.Add(CubeColumnInfo.Create("nvarchar(192)", false, false, eSOCubeKnownTypes.Unknown));		// ValueAndCode
                aInfo.Add(CubeColumnInfo.Create("nvarchar(768)", false, false, eSOCubeKnownTypes.Unknown));		// ValueText and Code
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.RoundID));                   // QTypeID
                aInfo.Add(CubeColumnInfo.Create("ntext", false, true, eSOCubeKnownTypes.Unknown));    // Clar2
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));         // pageid - crc of linkedkey
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));                   // colorKeyIsUpperColor
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));             // IsSkippedAuto
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));                   // UserOutOfPath
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));           // QuestionLanguageName
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown)); // QuestBindExpandCRC
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("decimal (18,3)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown, "0"));
                aInfo.Add(CubeColumnInfo.Create("ntext", false, true, eSOCubeKnownTypes.Unknown));
                // ItemPath, ValueType, ValueID and IsBad, the answers columns that follow Comments.
                aInfo.Add(CubeColumnInfo.Create("nvarchar(768)", false, true, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, true, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, true, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, true, eSOCubeKnownTypes.Unknown));

                // SubjectID is the only index column, and both the survey/hierarchy defaults and
                // the custom fields are appended after the enum columns.
                List<Dimension> aDimensions = CreateDefaultDimensions<eSOAnswerDataCubeKnownColumns>(new eSOAnswerDataCubeKnownColumns[] { eSOAnswerDataCubeKnownColumns.SubjectID }, aInfo.ToArray(), aSurvey, inASProjectData, true, true);
                aCubeSettings.Dimensions = aDimensions.ToArray();

                aCubeSettings.DimensionTransTableColumnNames = new string[]
                    {
                        eSOCubeKnownColumns.EntityID.ToString(),
                        eSOCubeKnownColumns.EntityType.ToString(),
                        eSOCubeKnownColumns.EntityName.ToString(),
                        eSOCubeKnownColumns.Order.ToString()
                    };

                aCubeSettings.SupportHistory = true;
                aCubeSettings.SupportTotals = true;
                aCubeSettings.DeleteLinesOnUnmerge = true;
                aCubeSettings.ReplaceRowsOnMerge = true;

                // Count is the default, but the score measurement below overrides it with Score.
                aCubeSettings.DefaultCalc = eMeasuremnetCalc.Count;

                // Each measurement gets a suffix. GOOD and TOTAL are int counts, and SCORE is
                // decimal(18,3) with its own Score calc.
                Measurment[] aMeasurments = new Measurment[3];
                aMeasurments[0] = new Measurment();
                aMeasurments[0].Name = eSOAnswerDataCubeMeasurements.TotalGood.ToString();
                aMeasurments[0].Suffix = "GOOD";
                aMeasurments[0].Type = "int";

                aMeasurments[1] = new Measurment();
                aMeasurments[1].Name = eSOAnswerDataCubeMeasurements.Total.ToString();
                aMeasurments[1].Suffix = "TOTAL";
                aMeasurments[1].Type = "int";

                aMeasurments[2] = new Measurment();
                aMeasurments[2].Name = eSOAnswerDataCubeMeasurements.AnswerScore.ToString();
                aMeasurments[2].Suffix = "SCORE";
                aMeasurments[2].Type = "decimal (18,3)";
                aMeasurments[2].Calc = eMeasuremnetCalc.Score;

                aCubeSettings.Measurments = aMeasurments;

                if (CubeSettings.SerializeCubeSettings(aCubeSettings, out outXML, out outErrorMessage))
                {
                    aRetVal = true;
                }
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
            }

            return aRetVal;
        }
        #endregion
        #region Execution Cube
        /// <summary>
        /// Builds the GSF for the execution cube. It marks subject, surveyor, dates, times,
        /// location, round, scenario and test columns by their eSOExecutionCubeKnownColumns names,
        /// along with survey, hierarchy and custom-field dimensions.
        /// </summary>
        private static bool CreateExecutionGSFInfoFromCube(ASProjectData inProjectData, ASSurveyData inASSurveyData, eDateType inDateType, int inCubeID, out GroupSummaryFormatInfo outGSFInfo, out string outErrorMessage)
        {
            bool aRetVal = true;
            outErrorMessage = string.Empty;
            outGSFInfo = null;

            try
            {
                outGSFInfo = new GroupSummaryFormatInfo();
                outGSFInfo.SetTableName(inCubeID.ToString());

                AddDefaultDimensionsGSF(inASSurveyData, inProjectData, outGSFInfo);
                AddHierarchyDimensionsGSF(inProjectData, outGSFInfo);
                AddCustomFieldsGSF(inProjectData, outGSFInfo);

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SubjectID, eSOExecutionCubeKnownColumns.SubjectID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SurveyorName, eSOExecutionCubeKnownColumns.SurveyorName.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.FmtDate, eSOExecutionCubeKnownColumns.SubmitDay.ToString(), "yyyy-MM-dd");
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.StartTime, eSOExecutionCubeKnownColumns.StartTime.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.EndTime, eSOExecutionCubeKnownColumns.EndTime.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationID, eSOExecutionCubeKnownColumns.LocationID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationStoreID, eSOExecutionCubeKnownColumns.LocationStoreID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationName, eSOExecutionCubeKnownColumns.LocationName.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationNum, eSOExecutionCubeKnownColumns.LocationNum.ToString());

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.RootScore, eSOExecutionCubeKnownColumns.RootScore.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.RoundID, eSOExecutionCubeKnownColumns.RoundID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.RoundName, eSOExecutionCubeKnownColumns.RoundName.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.ScenarioID, eSOExecutionCubeKnownColumns.ScenarioID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.ScenarioName, eSOExecutionCubeKnownColumns.ScenarioName.ToString());

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.ExtRefNum, eSOExecutionCubeKnownColumns.ExtRefNum.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.aspvSyncDate, eSOExecutionCubeKnownColumns.MovedToReports.ToString());

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SurveyName, eSOExecutionCubeKnownColumns.SurveyName.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.ClientData, eSOExecutionCubeKnownColumns.ClientData.ToString());

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.IsTest, eSOExecutionCubeKnownColumns.IsTest.ToString());

                // "Count" matches the single measurement name declared in GenerateExcutionCubeXML.
                outGSFInfo.SetCalcModeExecute("Count");
                outGSFInfo.mDateType = inDateType;
                outGSFInfo.mRespectDoNotReport = true;
                outGSFInfo.mUseVisitDate = true;
                outGSFInfo.InitAfterManualFill(); 
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
                aRetVal = false;
            }
            return aRetVal;
        }

        /// <summary>
        /// Serializes the execution cube: an int date fact, 19 CubeColumnInfo columns that follow
        /// eSOExecutionCubeKnownColumns by position, appended survey, hierarchy and custom-field
        /// dimensions, and a counted "Count" measurement.
        /// </summary>
        private static bool GenerateExcutionCubeXML(ASProjectData inASProjectData, eDateType inDateType, out string outCubeName, out string outXML, out string outErrorMessage)
        {
            bool aRetVal = false;
            outXML = string.Empty;
            outCubeName = string.Empty;

            CubeSettings aCubeSettings = new CubeSettings();

            ASSurveyData aSurvey = inASProjectData.GetLastSurveysData();

            try
            {

                // The name is the project name followed by "_Execution".
                outCubeName = string.Format("{0}_{1}", Utils.FixString(inASProjectData.ProjectName), eSOCubeType.Execution.ToString());
                aCubeSettings.DimensionTranslationTableName = "TranTab";

                //facts
                CubeColumn[] aFacts = new CubeColumn[1];
                // One int fact is named after the date type; the cast Date value must be 0 for
                // this one-element array.
                for (int i = 0; i < aFacts.Length; i++)
                {
                    aFacts[i] = new CubeColumn();
                }
                aFacts[(int)ExecutionSurveyCubeKnownColumnsFacts.Date].Name = inDateType.ToString();
                aFacts[(int)ExecutionSurveyCubeKnownColumnsFacts.Date].Type = "int";
                aCubeSettings.Facts = aFacts;

                // Only position 0 is a key. Positions 9 and 14 are nullable, and position 18
                // defaults to "0". Known types sit at 0, 2, 5–8 and 10.
                List<CubeColumnInfo> aInfo = new List<CubeColumnInfo>();
                aInfo.Add(CubeColumnInfo.Create("int", true, false, eSOCubeKnownTypes.SubjectID));//KeyField);
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(10)", false, false, eSOCubeKnownTypes.SubmitDay));
                aInfo.Add(CubeColumnInfo.Create("datetime", false, false, eSOCubeKnownTypes.Unknown));				// Start time
                aInfo.Add(CubeColumnInfo.Create("datetime", false, false, eSOCubeKnownTypes.Unknown));				// Finish time
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.LocationID));				// NumberAttempt
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.LocationStoreID));			// InterviewComplete
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.LocationName));			// Mobile
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.LocationNum));		// Mobile Code
                aInfo.Add(CubeColumnInfo.Create("decimal (18,3)", false, true, eSOCubeKnownTypes.Unknown));			// CheckSum
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.RoundID));						// MobileID
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));		// RespondentID
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));				// True Duration
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));				// True Finish
                aInfo.Add(CubeColumnInfo.Create("nvarchar(64)", false, true, eSOCubeKnownTypes.Unknown));			// Sync Start
                aInfo.Add(CubeColumnInfo.Create("datetime", false, false, eSOCubeKnownTypes.Unknown));				// Sync Finish
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));			// Supervizor
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));				// Office     
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown, "0"));					// Participate

                // SubjectID is the only index column, and survey, hierarchy and custom-field
                // dimensions are appended.
                List<Dimension> aDimensions = CreateDefaultDimensions<eSOExecutionCubeKnownColumns>(new eSOExecutionCubeKnownColumns[] { eSOExecutionCubeKnownColumns.SubjectID }, aInfo.ToArray(), aSurvey, inASProjectData, true, true);
                aCubeSettings.Dimensions = aDimensions.ToArray();

                aCubeSettings.DimensionTransTableColumnNames = new string[]
                    {
                        eSOCubeKnownColumns.EntityID.ToString(),
                        eSOCubeKnownColumns.EntityType.ToString(),
                        eSOCubeKnownColumns.EntityName.ToString(),
                        eSOCubeKnownColumns.Order.ToString()
                    };

                aCubeSettings.SupportHistory = true;
                aCubeSettings.SupportTotals = true;
                aCubeSettings.DeleteLinesOnUnmerge = true;
                aCubeSettings.ReplaceRowsOnMerge = true;

                aCubeSettings.DefaultCalc = eMeasuremnetCalc.Count;

                Measurment[] aMeasurments = new Measurment[1];

                aMeasurments[0] = new Measurment();
                aMeasurments[0].Name = "Count";
                aMeasurments[0].Type = "int";
                aCubeSettings.Measurments = aMeasurments;

                if (CubeSettings.SerializeCubeSettings(aCubeSettings, out outXML, out outErrorMessage))
                {
                    aRetVal = true;
                }
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
            }

            return aRetVal;
        }
        #endregion
        #region Score Cube
        /// <summary>
        /// Builds the GSF for the score cube. It marks subject, date, location, survey, version,
        /// round and scenario columns, and sets scores calc mode over the score columns with
        /// "Score" as the measurement name.
        /// </summary>
        private static bool CreateScoreGSFInfoFromCube(ASProjectData inProjectData, ASSurveyData inASSurveyData, eDateType inDateType, int inCubeID, out GroupSummaryFormatInfo outGSFInfo, out string outErrorMessage)
        {
            bool aRetVal = true;
            outErrorMessage = string.Empty;
            outGSFInfo = null;

            try
            {
                outGSFInfo = new GroupSummaryFormatInfo();
                outGSFInfo.SetTableName(inCubeID.ToString());

                AddDefaultDimensionsGSF(inASSurveyData, inProjectData, outGSFInfo);
                AddHierarchyDimensionsGSF(inProjectData, outGSFInfo);
                AddCustomFieldsGSF(inProjectData, outGSFInfo);

                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SubjectID, eSOScoreDataCubeKnownColumns.SubjectID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.FmtDate, eSOScoreDataCubeKnownColumns.SubmitDay.ToString(), "yyyy-MM-dd");
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationID, eSOScoreDataCubeKnownColumns.LocationID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationStoreID, eSOScoreDataCubeKnownColumns.LocationStoreID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationName, eSOScoreDataCubeKnownColumns.LocationName.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.LocationNum, eSOScoreDataCubeKnownColumns.LocationNum.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SurveyID, eSOScoreDataCubeKnownColumns.SurveyID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.SurveyVersion, eSOScoreDataCubeKnownColumns.STGVersion.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.RoundID, eSOScoreDataCubeKnownColumns.RoundID.ToString());
                outGSFInfo.AddMarkingUDFValue(eSpecialValue.ScenarioID, eSOScoreDataCubeKnownColumns.ScenarioID.ToString());

                // "Score" must match the measurement name in GenerateScoreCubeXML. The other
                // arguments name score cube columns from eSOScoreDataCubeKnownColumns.
                outGSFInfo.SetCalcModeScoresEx( eSOScoreDataCubeKnownColumns.ScoreName.ToString(), eSOScoreDataCubeKnownColumns.ScoreID.ToString(),
                                                "Score",
                                                eSOScoreDataCubeKnownColumns.IsValid.ToString(), eSOScoreDataCubeKnownColumns.IsRoot.ToString(), 
                                                eSOScoreDataCubeKnownColumns.Group.ToString(), eSOScoreDataCubeKnownColumns.GroupID.ToString(), 
                                                eSOScoreDataCubeKnownColumns.ScoreCat.ToString(), eSOScoreDataCubeKnownColumns.IsScoreCat.ToString(), eSOScoreDataCubeKnownColumns.ScoreCatID.ToString(),
                                                eSOScoreDataCubeKnownColumns.ItemOrder.ToString());

                outGSFInfo.mDateType = inDateType;
                outGSFInfo.mRespectDoNotReport = true;
                outGSFInfo.mUseVisitDate = true;
                outGSFInfo.InitAfterManualFill();
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
                aRetVal = false;
            }
            return aRetVal;
        }

        /// <summary>
        /// Serializes the score cube: an int date fact, 20 dimensions built from parallel arrays
        /// over eSOScoreDataCubeKnownColumns, appended survey, hierarchy and custom-field
        /// dimensions, and one decimal "Score" measurement.
        /// </summary>
        private static bool GenerateScoreCubeXML(ASProjectData inASProjectData, eDateType inDateType, out string outCubeName, out string outXML, out string outErrorMessage)
        {
            bool aRetVal = false;
            outXML = string.Empty;
            outCubeName = string.Empty;
            CubeSettings aCubeSettings = new CubeSettings();

            ASSurveyData aSurvey = inASProjectData.GetLastSurveysData();

            try
            {

                // The name is the project name followed by "_ScoreData".
                outCubeName = string.Format("{0}_{1}", Utils.FixString(inASProjectData.ProjectName), eSOCubeType.ScoreData.ToString());
                aCubeSettings.DimensionTranslationTableName = "TranTab";

                //facts
                CubeColumn[] aFacts = new CubeColumn[1];
                // One int fact is named after the date type; the cast Date value must be 0 for
                // this one-element array.
                for (int i = 0; i < aFacts.Length; i++)
                {
                    aFacts[i] = new CubeColumn();
                }
                aFacts[(int)ScoreSurveyCubeKnownColumnsFacts.Date].Name = inDateType.ToString();
                aFacts[(int)ScoreSurveyCubeKnownColumnsFacts.Date].Type = "int";
                aCubeSettings.Facts = aFacts;

                string[] inDefaultType = new string[] {
                    "int",
                    "nvarchar(10)",
                    "int", 
                    "int",
                    "nvarchar(256)",
                    "nvarchar(256)",
                    "nvarchar(256)",	
                    "bit",
                    "int",
                    "bit", 
                    "nvarchar(256)",
                    "int",
                    "nvarchar(256)",
                    "int",	
                    "bit",
                    "uniqueidentifier",
                    "int",
                    "int",
                    "int",
                    "int"
                };

                // Positions 0, 6, 8 and 13 are primary keys. The nullable array below marks only
                // keys, so every score dimension ends up non-nullable.
                bool[] inPK = new bool[] {
                    true,
                    false,
                    false, 
                    false,
                    false,	
                    false,
                    true, 
                    false, 
                    true,
                    false, 
                    false, 	
                    false,
                    false, 
                    true,	
                    false, 
                    false, 
                    false,
                    false,
                    false,
                    false

                };

                bool[] inNullable = new bool[] {
                    true,
                    false,
                    false, 
                    false,
                    false,	
                    false,
                    true, 
                    false, 
                    true,
                    false, 
                    false, 	
                    false,
                    false, 
                    false,	
                    false, 
                    false, 
                    false,
                    false,
                    false,
                    false
                };

                // Known types sit at positions 0–5 (subject, day and the four location columns)
                // and at 17 (round). All other positions are stored as -1.
                eSOCubeKnownTypes[] inKnownType = new eSOCubeKnownTypes[] {
                    eSOCubeKnownTypes.SubjectID,
                    eSOCubeKnownTypes.SubmitDay,
                    eSOCubeKnownTypes.LocationID, 
                    eSOCubeKnownTypes.LocationStoreID,
                    eSOCubeKnownTypes.LocationName,	
                    eSOCubeKnownTypes.LocationNum,
                    eSOCubeKnownTypes.Unknown, 
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown, 
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown, 
                    eSOCubeKnownTypes.Unknown, 	
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown, 
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.RoundID,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown
                };

                aCubeSettings.Dimensions = CreateDefaultDimensions<eSOScoreDataCubeKnownColumns>(new eSOScoreDataCubeKnownColumns[] { eSOScoreDataCubeKnownColumns.SubjectID }, inKnownType, inDefaultType, inPK, inNullable, aSurvey, inASProjectData, true, true).ToArray();

                aCubeSettings.DimensionTransTableColumnNames = new string[]
                    {
                        eSOCubeKnownColumns.EntityID.ToString(),
                        eSOCubeKnownColumns.EntityType.ToString(),
                        eSOCubeKnownColumns.EntityName.ToString(),
                        eSOCubeKnownColumns.Order.ToString()
                    };

                aCubeSettings.SupportHistory = true;
                aCubeSettings.SupportTotals = true;
                aCubeSettings.DeleteLinesOnUnmerge = true;
                aCubeSettings.ReplaceRowsOnMerge = true;

                // Scores are aggregated with the Score calc by default rather than Count.
                aCubeSettings.DefaultCalc = eMeasuremnetCalc.Score;

                Measurment[] aMeasurments = new Measurment[1];

                aMeasurments[0] = new Measurment();
                aMeasurments[0].Name = "Score";
                aMeasurments[0].Type = "decimal (18,3)";
                aCubeSettings.Measurments = aMeasurments;

                if (CubeSettings.SerializeCubeSettings(aCubeSettings, out outXML, out outErrorMessage))
                {
                    aRetVal = true;
                }
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
            }

            return aRetVal;
        }
        #endregion
        #region ScoreInfo Cube
        /// <summary>
        /// Builds the GSF for the score-info cube. It sets only the table name and the score-info
        /// calc mode, with no dimensions, date type or report flags.
        /// </summary>
        private static bool CreateScoreInfoGSFInfoFromCube(ASProjectData inProjectData, ASSurveyData inASSurveyData, eDateType inDateType, int inCubeID, out GroupSummaryFormatInfo outGSFInfo, out string outErrorMessage)
        {
            bool aRetVal = true;
            outErrorMessage = string.Empty;
            outGSFInfo = null;

            try
            {
                outGSFInfo = new GroupSummaryFormatInfo();
                outGSFInfo.SetTableName(inCubeID.ToString());

                outGSFInfo.SetCalcModeScoresInfo();

                outGSFInfo.InitAfterManualFill();
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
                aRetVal = false;
            }
            return aRetVal;
        }


        /// <summary>
        /// Serializes the score-info cube: no facts, 15 enum-positioned dimensions with no index
        /// groups and no appended dimensions, and Percent and Weight measurements. The inDateType
        /// argument is not read by this generator.
        /// </summary>
        private static bool GenerateScoreInfoCubeXML(ASProjectData inASProjectData, eDateType inDateType, out string outCubeName, out string outXML, out string outErrorMessage)
        {
            bool aRetVal = false;
            outXML = string.Empty;
            outCubeName = string.Empty;

            CubeSettings aCubeSettings = new CubeSettings();

            ASSurveyData aSurvey = inASProjectData.GetLastSurveysData();

            try
            {

                // The name is the project name followed by "_ScoreInfo".
                outCubeName = string.Format("{0}_{1}", Utils.FixString(inASProjectData.ProjectName), eSOCubeType.ScoreInfo.ToString());
                aCubeSettings.DimensionTranslationTableName = "TranTab";

                //facts
                CubeColumn[] aFacts = new CubeColumn[] { };
                // The empty facts array means this cube has no date column.
                aCubeSettings.Facts = aFacts;

                string[] inDefaultType = new string[] {
                    "uniqueidentifier",		// key
                    "int",					// formid
                    "int",
                    "nvarchar(256)",		// form name
                    "bit", 				// NA	
                    "nvarchar(256)",		// NA value
                    "int",
                    "int",
                    "int",
                    "nvarchar(256)",
                    "int",
                    "bit",
                    "nvarchar(256)",
                    "nvarchar(256)",
                    "int"					
                };

                // Positions 0, 1, 2, 7, 8 and 10 together form the primary key.
                bool[] inPK = new bool[] {
                    true,	
                    true,	
                    true,
                    false,
                    false,
                    false,
                    false,
                    true,
                    true,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false
                };

                bool[] inNullable = new bool[inDefaultType.Length];

                eSOCubeKnownTypes[] inKnownType = new eSOCubeKnownTypes[] {
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown, 					
                    eSOCubeKnownTypes.Unknown,			
                    eSOCubeKnownTypes.Unknown,									
                    eSOCubeKnownTypes.Unknown,			
                    eSOCubeKnownTypes.Unknown,					
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown,
                    eSOCubeKnownTypes.Unknown
                };

                // An empty index list and two false flags give exactly the enum columns, with no
                // IndexGroup set and no survey, hierarchy or custom-field dimensions.
                List<Dimension> aDimensions = CreateDefaultDimensions<eSOScoreInfoKnownCube>(new eSOScoreInfoKnownCube[] { }, inKnownType, inDefaultType, inPK, inNullable, aSurvey, inASProjectData, false, false);
                aCubeSettings.Dimensions = aDimensions.ToArray();

                aCubeSettings.DimensionTransTableColumnNames = new string[]
                    {
                        eSOCubeKnownColumns.EntityID.ToString(),
                        eSOCubeKnownColumns.EntityType.ToString(),
                        eSOCubeKnownColumns.EntityName.ToString(),
                        eSOCubeKnownColumns.Order.ToString()
                    };

                aCubeSettings.SupportHistory = true;
                aCubeSettings.SupportTotals = true;
                aCubeSettings.DeleteLinesOnUnmerge = true;
                aCubeSettings.ReplaceRowsOnMerge = true;

                aCubeSettings.DefaultCalc = eMeasuremnetCalc.Count;

                // Percent is decimal(18,3) and Weight is int. GenerateVAnswersCubeXML refers to
                // Weight by its enum value in a sub-select.
                Measurment[] aMeasurments = new Measurment[2];

                aMeasurments[0] = new Measurment();
                aMeasurments[0].Name = eSOScoreInfoKnownCubeMeasurements.Percent.ToString();
                aMeasurments[0].Type = "decimal (18,3)";

                aMeasurments[1] = new Measurment();
                aMeasurments[1].Name = eSOScoreInfoKnownCubeMeasurements.Weight.ToString();
                aMeasurments[1].Type = "int";

                aCubeSettings.Measurments = aMeasurments;
                if (CubeSettings.SerializeCubeSettings(aCubeSettings, out outXML, out outErrorMessage))
                {
                    aRetVal = true;
                }
            }
            catch (System.Exception aEx)
            {
                outErrorMessage = aEx.ToString();
            }

            return aRetVal;
        }
        #endregion

        #region VAnswer Cube
        /// <summary>
        /// Describes a virtual cube that joins the answer cube (2) to the score-info cube (5).
        /// Every dimension, fact and measurement names the base cube and the base column it reads
        /// from. It also adds hierarchy and custom-field dimensions taken from the answer cube, and
        /// a sub-select over Weight.
        /// </summary>
        private static bool GenerateVAnswersCubeXML(ASProjectData inASProjectData, eDateType inDateType, out string outCubeName, out string outXML, out string outErrorMessage)
        {
            bool aRetVal = false;
            outXML = string.Empty;
            outCubeName = string.Empty;
            CubeSettings aCubeSettings = new CubeSettings();

            ASSurveyData aSurvey = inASProjectData.GetLastSurveysData();

            try
            {
                // The cube is flagged virtual inside the serialized settings, independently of the
                // outIsVirtual flag the dispatcher sets.
                aCubeSettings.IsVirtual = true;
                outCubeName = string.Format("{0}_{1}", Utils.FixString(inASProjectData.ProjectName), eSOCubeType.VAnswerScoreData.ToString());
                aCubeSettings.DimensionTranslationTableName = "TranTab";

                //facts
                CubeColumn[] aFacts = new CubeColumn[1];
                for (int i = 0; i < aFacts.Length; i++)
                {
                    aFacts[i] = new CubeColumn();
                }
                aFacts[(int)AnswerScoreCubeCubeKnownColumnFacts.Date].BaseDefaultCube = 2; /*eSOCubeType.AnswerData*/
                // The chained assignment gives BaseName and Name the same date-type text, so the
                // fact keeps the answer cube's date column name.
                aFacts[(int)AnswerScoreCubeCubeKnownColumnFacts.Date].BaseName = aFacts[(int)AnswerScoreCubeCubeKnownColumnFacts.Date].Name = inDateType.ToString();
                aFacts[(int)AnswerScoreCubeCubeKnownColumnFacts.Date].Type = "int";
                aCubeSettings.Facts = aFacts;

                // There are 51 columns, none of them a key. Only position 37 is nullable, and
                // known types sit at 0, 1 and 21. Order follows
                // eSOVAnswerScoreDataCubeKnownColumns by position.
                List<CubeColumnInfo> aInfo = new List<CubeColumnInfo>();
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.SubjectID));//KeyField);
                aInfo.Add(CubeColumnInfo.Create("nvarchar(10)", false, false, eSOCubeKnownTypes.SubmitDay));			// Name);UP.
                aInfo.Add(CubeColumnInfo.Create("nvarchar(16)", false, false, eSOCubeKnownTypes.Unknown)); // ItemID
                aInfo.Add(CubeColumnInfo.Create("nvarchar(192)", false, false, eSOCubeKnownTypes.Unknown));		// Question bind
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));					// Question crc
                aInfo.Add(CubeColumnInfo.Create("nvarchar(384)", false, false, eSOCubeKnownTypes.Unknown));		// Question title
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));					// Form bind crc
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));					// Form bind crc
                aInfo.Add(CubeColumnInfo.Create("nvarchar(768)", false, false, eSOCubeKnownTypes.Unknown));		// Form Bind
                aInfo.Add(CubeColumnInfo.Create("nvarchar(768)", false, false, eSOCubeKnownTypes.Unknown));		// Order
                aInfo.Add(CubeColumnInfo.Create("nvarchar(128)", false, false, eSOCubeKnownTypes.Unknown));        // ValueText
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));		            // IsNA
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));			// IsSkipped
                aInfo.Add(CubeColumnInfo.Create("nvarchar(16)", false, false, eSOCubeKnownTypes.Unknown));// Value
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));                    // Value
                aInfo.Add(CubeColumnInfo.Create("uniqueidentifier"/*UID*/, false, false, eSOCubeKnownTypes.Unknown)); // UID
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));			// Value Col
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));			// ValueText code
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));			// LLMControl
                aInfo.Add(CubeColumnInfo.Create("nvarchar(192)", false, false, eSOCubeKnownTypes.Unknown));		// ValueAndCode
                aInfo.Add(CubeColumnInfo.Create("nvarchar(768)", false, false, eSOCubeKnownTypes.Unknown));		// ValueText and Code
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.RoundID));                   // QTypeID
                aInfo.Add(CubeColumnInfo.Create("ntext", false, false, eSOCubeKnownTypes.Unknown));    // Clar2
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));                   // colorKeyIsUpperColor
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("decimal (18,3)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("ntext", false, true, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("decimal (18,3)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("nvarchar(256)", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("bit", false, false, eSOCubeKnownTypes.Unknown));
                aInfo.Add(CubeColumnInfo.Create("int", false, false, eSOCubeKnownTypes.Unknown));

                // No index columns and no appended dimensions at this step, because the UDF
                // dimensions are built separately below so they can be tied to the answer cube.
                List<Dimension> aDimensions = CreateDefaultDimensions<eSOVAnswerScoreDataCubeKnownColumns>(new eSOVAnswerScoreDataCubeKnownColumns[] { }, aInfo.ToArray(), aSurvey, inASProjectData, false, false);

                foreach (Dimension aDimensionIter in aDimensions)
                {
                    // Positions before ScoreID's value read from the answer cube, and the rest
                    // from the score-info cube. Each column keeps its own name as the base column
                    // name.
                    if (aDimensionIter.KnownColumn < (int)eSOVAnswerScoreDataCubeKnownColumns.ScoreID)
                    {
                        aDimensionIter.BaseDefaultCube = 2; /*eSOCubeType.AnswerData*/;
                    }
                    else
                    {
                        aDimensionIter.BaseDefaultCube = 5;/*eSOCubeType.ScoreInfo*/;
                    }

                    aDimensionIter.BaseName = aDimensionIter.Name;
                }

                // Only hierarchy and custom-field dimensions are added, numbered from a counter
                // starting at 0. The survey's DimensionList is not included in this cube.
                List<Dimension> aUDFDimensions = new List<Dimension>();
                int aLastindexID = 0;
                AddHierarchyDimensions(ref aLastindexID, inASProjectData, aUDFDimensions);
                AddCustomFieldsDimensions(ref aLastindexID, inASProjectData, aUDFDimensions);
                foreach (Dimension aDimensionIter in aUDFDimensions)
                {
                    aDimensionIter.BaseDefaultCube = 2; /*eSOCubeType.AnswerData*/;
                    aDimensionIter.BaseName = aDimensionIter.Name;
                }

                aDimensions.AddRange(aUDFDimensions);
                aCubeSettings.Dimensions = aDimensions.ToArray();

                // The join is a left join from the answer cube to the score-info cube on three
                // column pairs. The version pair uses the NULL_IfZero comparison.
                CubeJoinInfo aJoinInfo = new CubeJoinInfo();
                aJoinInfo.FirstDefaultCube = 2; /*eSOCubeType.AnswerData*/;
                aJoinInfo.SecondDefaultCube = 5;/*eSOCubeType.ScoreInfo*/;
                aJoinInfo.UseLeftJoin = true;
                List<CubeColumnPair> aPairs = new List<CubeColumnPair>();
                List<CubeSubSelect> aSubSelects = new List<CubeSubSelect>();
                CubeColumnPair aPair;
                CubeSubSelect aSubSelectElement;

                aPair = new CubeColumnPair();
                aPair.FirstKnownColumn = (int)eSOAnswerDataCubeKnownColumns.SurveyID;
                aPair.SecondKnownColumn = (int)eSOScoreInfoKnownCube.SurveyID;
                aPairs.Add(aPair);
                aPair = new CubeColumnPair();
                aPair.FirstKnownColumn = (int)eSOAnswerDataCubeKnownColumns.QuestionInternalID;
                aPair.SecondKnownColumn = (int)eSOScoreInfoKnownCube.QuestionInternalID;
                aPairs.Add(aPair);
                aPair = new CubeColumnPair();
                aPair.FirstKnownColumn = (int)eSOAnswerDataCubeKnownColumns.STGVersion;
                aPair.Compare = eCubeColimnPairCompare.NULL_IfZero;
                aPair.SecondKnownColumn = (int)eSOScoreInfoKnownCube.STGVersion;
                aPairs.Add(aPair);

                aJoinInfo.JoinInfo = aPairs.ToArray();
                // ToArray copies the list, so clearing it keeps the join pairs intact while the
                // same list is reused for the sub-select's WHERE pairs.
                aPairs.Clear();

                // The sub-select runs against the score-info cube (not the first cube) and takes
                // max over the Weight measurement. The expression strings contain {0} and {1}
                // placeholders that are filled in when the cube is queried.
                aSubSelectElement = new CubeSubSelect();
                aSubSelectElement.IsFirstCube = false;
                aSubSelectElement.SubSelectClause = "max({0})";
                aSubSelectElement.CubeColumnExpression = "{0}.[{1}] is null or {0}.[{1}]";

                aSubSelectElement.SubSelectClauseParts = new int[] 
                { 
                    (int)eSOScoreInfoKnownCubeMeasurements.Weight
                };

                aSubSelectElement.SubSelectTable = 5;// eSOCubeType.ScoreInfo;
                aSubSelectElement.CubeColumn = 1;// eSOScoreInfoKnownCube.STGVersion;

                aPair = new CubeColumnPair();
                aPair.FirstKnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.TopicIdx;
                aPair.SecondKnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.TopicIdx;
                aPairs.Add(aPair);

                // The WHERE list holds only the TopicIdx pair added after the Clear above.
                aSubSelectElement.WhereInfo = aPairs.ToArray();
                aSubSelects.Add(aSubSelectElement);
                aJoinInfo.SubSelect = aSubSelects.ToArray();

                // A single join entry is stored, as a one-element array.
                aCubeSettings.JoinInfo = new CubeJoinInfo[] { aJoinInfo };

                aCubeSettings.DimensionTransTableColumnNames = new string[]
                    {
                        eSOCubeKnownColumns.EntityID.ToString(),
                        eSOCubeKnownColumns.EntityType.ToString(),
                        eSOCubeKnownColumns.EntityName.ToString(),
                        eSOCubeKnownColumns.Order.ToString()
                    };

                aCubeSettings.SupportHistory = true;
                aCubeSettings.SupportTotals = true;
                aCubeSettings.DeleteLinesOnUnmerge = true;
                aCubeSettings.ReplaceRowsOnMerge = true;

                aCubeSettings.DefaultCalc = eMeasuremnetCalc.Count;

                // The three measurements repeat the answer cube's GOOD, TOTAL and SCORE columns.
                // Each names cube 2 as its base and keeps its own name as the base name; SCORE
                // keeps the Score calc.
                Measurment[] aMeasurments = new Measurment[3];
                aMeasurments[0] = new Measurment();
                aMeasurments[0].BaseName = aMeasurments[0].Name = eSOVAnswerScoreDataCubeMeasurements.TotalGood.ToString();
                aMeasurments[0].BaseDefaultCube = 2; /*eSOCubeType.AnswerData*/
                aMeasurments[0].Suffix = "GOOD";
                aMeasurments[0].Type = "int";

                aMeasurments[1] = new Measurment();
                aMeasurments[1].BaseName = aMeasurments[1].Name = eSOVAnswerScoreDataCubeMeasurements.Total.ToString();
                aMeasurments[1].BaseDefaultCube = 2; /*eSOCubeType.AnswerData*/
                aMeasurments[1].Suffix = "TOTAL";
                aMeasurments[1].Type = "int";

                aMeasurments[2] = new Measurment();
                aMeasurments[2].BaseName = aMeasurments[2].Name = eSOVAnswerScoreDataCubeMeasurements.AnswerScore.ToString();
                aMeasurments[2].BaseDefaultCube = 2; /*eSOCubeType.AnswerData*/
                aMeasurments[2].Suffix = "SCORE";
                aMeasurments[2].Type = "decimal (18,3)";
                aMeasurments[2].Calc = eMeasuremnetCalc.Score;

                aCubeSettings.Measurments = aMeasurments;

                if (CubeSettings.SerializeCubeSettings(aCubeSettings, out outXML, out outErrorMessage))
                {
                    aRetVal = true;
                }
            }
            catch (System.Exception aEx)
            {
                // aRetVal stays false, and the exception text is returned as the error.
                outErrorMessage = aEx.ToString();
            }

            return aRetVal;
        }
        #endregion
        #endregion
    }
}

/*
 * Builds query descriptors for a project's scores, score subjects, report groups and questions,
 * runs them through the provider's SOMainService, and turns the returned DataSet into arrays of
 * SOScore, SOScoreSubject, SOReportGroup and SOQuestion. GetDataQuery only picks the service call
 * that matches the descriptor's type. The Generic lookups all follow one path. Each fills a
 * SimpleGroupingQueryDescriptor with the project ID, the widest DateTime range, NoMeasurements, a
 * cube type, group-by columns, filters and optional max() expressions, calls
 * GetSimpleGroupDataQuery, and reads rows only when exactly one table comes back. Errors travel
 * through an out string; the Generic lookups catch exceptions and return their ToString text
 * there. The only shared state is the provider given at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOServices;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    public partial class Queries
    {
        /// <summary>
        /// Provider whose SOMainService runs every query built here; it is assigned only in the
        /// constructor.
        /// </summary>
        private ALVATRAProvider mProvider;

        /// <summary>
        /// The provider is stored as given with no null check, so a null provider shows up only
        /// when a query method first reaches mProvider.SOMainService.
        /// </summary>
        internal Queries(ALVATRAProvider inProvider)
        {
            mProvider = inProvider;
        }

        #region Basic function

        /// <summary>
        /// Retrieves the specified query.
        /// </summary>
        /// <param name="inQueryDescriptor">The in query descriptor.</param>
        /// <param name="inConvertGuids">if set to <c>true</c> convert GUIDs to text.</param>
        /// <param name="outErrorMessage">The out error message.</param>
        public DataSet GetDataQuery(BasicQueryDescriptor inQueryDescriptor, bool inConvertGuids, out string outErrorMessage)
        {
            DataSet value = null;
            // Starts empty so an unmatched descriptor type still ends with a non-null message;
            // each service call below overwrites it.
            outErrorMessage = string.Empty;
            // This sets ConvertGuids on the caller's own descriptor object, so the flag stays set
            // on it after the call returns.
            inQueryDescriptor.ConvertGuids = inConvertGuids;
            // The three type tests run in order and the first match picks the service call; a
            // descriptor of none of these types returns null with outErrorMessage still empty.
            if (inQueryDescriptor is QueryDescriptor)
                value = mProvider.SOMainService.GetGroupedDataQuery((QueryDescriptor)inQueryDescriptor, out outErrorMessage);
            else if (inQueryDescriptor is SimpleGroupingQueryDescriptor)
                value = mProvider.SOMainService.GetSimpleGroupDataQuery((SimpleGroupingQueryDescriptor)inQueryDescriptor, out outErrorMessage);
            else if (inQueryDescriptor is SimpleQueryDescriptor)
                value = mProvider.SOMainService.GetSimpleDataQuery((SimpleQueryDescriptor)inQueryDescriptor, out outErrorMessage);
            return value;

        }
        #endregion

        #region Generic

        /// <summary>
        /// Checks for root score
        /// </summary>
        /// <param name="inProjectID">The calculate ID.</param>
        /// <param name="outError">The out error.</param>
        /// <returns></returns>
        public bool HasRootScore(Guid inProjectID, out string outError)
        {
            bool value = false;
            outError = null;
            try
            {
                DataTable aTable = null;
                // Asks the Score cube for scores with IsRoot "1" and IsSpecial "0", grouped by
                // ParentScoreId with no measurements; only whether any row exists is used, not the
                // row contents.
                SimpleGroupingQueryDescriptor q = new SimpleGroupingQueryDescriptor()
                {
                    ProjectID = inProjectID,
                    Start = DateTime.MinValue,
                    End = DateTime.MaxValue,
                    NoMeasurements = true,
                    CubeType = eCubeType.Score,
                    GroupByKnownCols = new int[] { (int)eScoreInfoKnownCube.ParentScoreId },
                    FilterInfos = new FilterInfoCube[2]
                    {
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eScoreInfoKnownCube.IsRoot,
                            Values = new string[] {"1"},
                        },
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eScoreInfoKnownCube.IsSpecial,
                            Values = new string[] {"0"},
                        }
                    }
                };

                DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(q, out outError);
                // True needs a DataSet with exactly one table holding at least one row; a null
                // result or any other table count gives false, with outError left as the service
                // set it.
                if (ds != null && ds.Tables.Count == 1)
                {
                    aTable = ds.Tables[0];
                    value = aTable.Rows.Count > 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the service call, gives false with the
                // full exception text in outError.
                outError = ex.ToString();
            }
            return value;
        }

        /// <summary>
        /// Both KnownColumn and Measurement start at -1; every caller then replaces KnownColumn and
        /// sets SortAsc, so only Measurement keeps the -1.
        /// </summary>
        private static SortColumn GenerateNewSortColumn()
        {
            SortColumn value = new SortColumn();
            value.KnownColumn = -1;
            value.Measurement = -1;
            return value;
        }

        /// <summary>
        /// Gets the calculate scores info.
        /// </summary>
        /// <param name="inProjectID">The calculate ID.</param>
        /// <param name="outError">The out error.</param>
        /// <returns></returns>
        public SOScore[] GetProjectScoresInfo(Guid inProjectID, out string outError)
        {
            // Stays null until a single result table arrives, which is how the method separates no
            // result (null return) from no scores (empty array).
            List<SOScore> aList = null;
            outError = null;
            try
            {
                DataTable aTable = null;
                // Root scores with IsSpecial "0" and CalculationType "-1", one row per ScoreName;
                // Label is reduced with max() so each grouped row has one Label value to sort on.
                SimpleGroupingQueryDescriptor q = new SimpleGroupingQueryDescriptor()
                {
                    ProjectID = inProjectID,
                    Start = DateTime.MinValue,
                    End = DateTime.MaxValue,
                    SortColumns = new SortColumn[1]
                    {
                       GenerateNewSortColumn()
                    },
                    NoMeasurements = true,
                    CubeType = eCubeType.Score,
                    GroupByKnownCols = new int[] { (int)eScoreInfoKnownCube.ScoreName },
                    FilterInfos = new FilterInfoCube[3]
                    {
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eScoreInfoKnownCube.IsRoot,
                            Values = new string[] {"1"},
                        },
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eScoreInfoKnownCube.IsSpecial,
                            Values = new string[] {"0"},
                        },
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eScoreInfoKnownCube.CalculationType,
                            Values = new string[] {"-1"},
                        }
                    },
                    Expressions = new ExpressionDef[] {
                        new ExpressionDef()
                                {
                                    ColumnName = eScoreInfoKnownCube.Label.ToString(),
                                    ExpFormat= "max({0})",
                                        ExpParts = new ExpresionColumn[]
                                {
                                    new ExpresionColumn()
                                    {
                                        ColumnType = eExpressionColumnType.eKnown,
                                        ColumnIdx = (int)eScoreInfoKnownCube.Label
                                    }
                                     
                                }
                                }
                    }
                };
                // The sort column made by GenerateNewSortColumn is filled in here, after the
                // initializer, to order rows ascending by Label.
                q.SortColumns[0].KnownColumn = (int)eScoreInfoKnownCube.Label;
                q.SortColumns[0].SortAsc = true;
                // outError receives the service's message; the single-table check below decides
                // whether any rows are read.
                DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(q, out outError);
                if (ds != null && ds.Tables.Count == 1)
                {
                    aTable = ds.Tables[0];
                    aList = new List<SOScore>();
                    foreach (DataRow aRow in aTable.Rows)
                    {
                        // Only column 0 is read, and it fills both ID and Name. A DBNull there
                        // makes the string cast throw, and since aList already exists the caller
                        // gets the scores read so far together with outError.
                        SOScore sItem = new SOScore()
                        {
                            ID = (string)aRow[0],
                            Name = (string)aRow[0],
                        };
                        aList.Add(sItem);
                    }
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            // Null only when no single table came back or an exception struck before the list was
            // created.
            if (aList == null)
                return null;
            return aList.ToArray();
        }
        /// <summary>
        /// Gets the calculate score subjects info.
        /// </summary>
        /// <param name="inProjectID">The calculate ID.</param>
        /// <param name="outError">The out error.</param>
        /// <returns></returns>
        public SOScoreSubject[] GetProjectScoreSubjectsInfo(Guid inProjectID, out string outError)
        {
            List<SOScoreSubject> aList = null;
            outError = null;
            try
            {
                DataTable aTable = null;
                // Same shape as GetProjectScoresInfo, but it groups by SubjectLabel, keeps root
                // scores whose IsSpecial is "1", and applies no CalculationType filter.
                SimpleGroupingQueryDescriptor q = new SimpleGroupingQueryDescriptor()
                {
                    ProjectID = inProjectID,
                    Start = DateTime.MinValue,
                    End = DateTime.MaxValue,
                    SortColumns = new SortColumn[1]
                    {
                       GenerateNewSortColumn()
                    },
                    NoMeasurements = true,
                    CubeType = eCubeType.Score,
                    GroupByKnownCols = new int[] { (int)eScoreInfoKnownCube.SubjectLabel },
                    FilterInfos = new FilterInfoCube[2]
                    {
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eScoreInfoKnownCube.IsRoot,
                            Values = new string[] {"1"},
                        },
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eScoreInfoKnownCube.IsSpecial,
                            Values = new string[] {"1"},
                        },
                    },
                    Expressions = new ExpressionDef[] {
                        new ExpressionDef()
                                {
                                    ColumnName = eScoreInfoKnownCube.Label.ToString(),
                                    ExpFormat= "max({0})",
                                        ExpParts = new ExpresionColumn[]
                                {
                                    new ExpresionColumn()
                                    {
                                        ColumnType = eExpressionColumnType.eKnown,
                                        ColumnIdx = (int)eScoreInfoKnownCube.Label
                                    }
                                     
                                }
                                }
                    }
                };
                // Fills the placeholder sort column after the initializer so subjects come back
                // ascending by their max() Label.
                q.SortColumns[0].KnownColumn = (int)eScoreInfoKnownCube.Label;
                q.SortColumns[0].SortAsc = true;
                DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(q, out outError);
                if (ds != null && ds.Tables.Count == 1)
                {
                    aTable = ds.Tables[0];
                    aList = new List<SOScoreSubject>();
                    foreach (DataRow aRow in aTable.Rows)
                    {
                        // As with scores, column 0 becomes both ID and Name, and a non-string
                        // value there throws and ends the loop with a partial list.
                        SOScoreSubject sItem = new SOScoreSubject()
                        {
                            ID = (string)aRow[0],
                            Name = (string)aRow[0]
                        };
                        aList.Add(sItem);
                    }
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            // Null means no single table or an exception before the list existed; an empty array
            // means the query matched nothing.
            if (aList == null)
                return null;
            return aList.ToArray();
        }


        /// <summary>
        /// Gets the calculate reportGroups info.
        /// </summary>
        /// <param name="inProjectID">The calculate ID.</param>
        /// <param name="outError">The out error.</param>
        /// <returns></returns>
        public SOReportGroup[] GetProjectReportGroupsInfo(Guid inProjectID, out string outError)
        {
            List<SOReportGroup> aList = null;
            outError = null;
            try
            {
                DataTable aTable = null;
                // Reads the ReportGroup cube rather than the Score cube, grouped by order and
                // label together, keeping rows whose IsSpecial and ShowInProjectScoreReport are
                // both "0"; no expressions are set because both returned values are group keys.
                SimpleGroupingQueryDescriptor q = new SimpleGroupingQueryDescriptor()
                {
                    ProjectID = inProjectID,
                    Start = DateTime.MinValue,
                    End = DateTime.MaxValue,
                    SortColumns = new SortColumn[1]
                    {
                        GenerateNewSortColumn()
                    },
                    NoMeasurements = true,
                    CubeType = eCubeType.ReportGroup,
                    GroupByKnownCols = new int[] { (int)eReportGroupInfoKnownCube.ReportGroupOrder, (int)eReportGroupInfoKnownCube.ReportGroupLabel },
                    FilterInfos = new FilterInfoCube[2]
                    {
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eReportGroupInfoKnownCube.IsSpecial,
                            Values = new string[] {"0"},
                        },
                        new FilterInfoCube()
                        {
                            Column = -1,
                            KnownColumn = (int)eReportGroupInfoKnownCube.ShowInProjectScoreReport,
                            Values = new string[] {"0"},
                        }
                    },
                };
                // Sorts on ReportGroupOrder ascending, so groups come back in their numeric order
                // rather than by label.
                q.SortColumns[0].KnownColumn = (int)eReportGroupInfoKnownCube.ReportGroupOrder;
                q.SortColumns[0].SortAsc = true;
                DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(q, out outError);
                if (ds != null && ds.Tables.Count == 1)
                {
                    aTable = ds.Tables[0];
                    aList = new List<SOReportGroup>();
                    foreach (DataRow aRow in aTable.Rows)
                    {
                        // Column 0 is cast to int for ID and column 1 to string for Name; a row
                        // (2, "Quality") gives ID 2 and Name "Quality". A value of another type in
                        // either column throws and stops the loop.
                        SOReportGroup sItem = new SOReportGroup()
                        {
                            ID = (int)aRow[0],
                            Name = (string)aRow[1]
                        };
                        aList.Add(sItem);
                    }
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            if (aList == null)
                return null;
            return aList.ToArray();
        }


        /// <summary>
        /// Retrieves the calculate questions info.
        /// </summary>
        /// <param name="inProjectID">The calculate ID.</param>
        /// <param name="inQuestionIDs">The calculate, question ids.</param>
        /// <param name="outError">The out error.</param>
        /// <returns></returns>
        public SOQuestion[] GetProjectQuestionsInfo(Guid inProjectID, string[] inQuestionIDs, int? inMaxText, out string outError)
        {
            // Delegates with no type list and no flag mask, so only the optional ID list narrows
            // the questions.
            return GetProjectQuestionsInfo(inProjectID, inQuestionIDs, null, null, inMaxText, out outError);
        }

        public SOQuestion[] GetProjectQuestionsInfoForDistribution(Guid inProjectID, int? inMaxText, out string outError)
        {
            Guid aProjectID = inProjectID;
            // Nine question types; the private overload sends each as its integer value in text
            // for the QuestionType filter.
            eSOQuestionType[] aQuestionTypes = new eSOQuestionType[] {
                eSOQuestionType.Counters,
                eSOQuestionType.MultiChoice,
                eSOQuestionType.MultiNumeric,
                eSOQuestionType.MultiSelect,
                eSOQuestionType.MultiTopics,
                eSOQuestionType.Numeric,
                eSOQuestionType.Rating,
                eSOQuestionType.Scale,
                eSOQuestionType.ScaleMatrix,
            };
            // The Choice flag is passed as the mask, which the private overload sends with IsNot
            // and UseMask set.
            return GetProjectQuestionsInfo(aProjectID, null, aQuestionTypes, (int)eSOQuestionsFlags.Choice, inMaxText, out outError);
        }

        public SOQuestion[] GetProjectQuestionsInfoForDistributionSplit(Guid inProjectID, int? inMaxText, out string outError)
        {
            Guid aProjectID = inProjectID;
            // Only MultiChoice and Scale here; otherwise this is the same call as
            // GetProjectQuestionsInfoForDistribution, including the Choice mask.
            eSOQuestionType[] aQuestionTypes = new eSOQuestionType[] {
                eSOQuestionType.MultiChoice,
                eSOQuestionType.Scale,
            };
            return GetProjectQuestionsInfo(aProjectID, null, aQuestionTypes, (int)eSOQuestionsFlags.Choice, inMaxText, out outError);
        }

        /// <summary>
        /// Escapes each element with the single-string form. A null array gives null, an empty
        /// array gives a new empty array, and a null element stays null.
        /// </summary>
        private static string[] FixSQL(string[] inStrings)
        {
            string[] value = null;
            if (inStrings != null)
            {
                value = new string[inStrings.Length];
                for (int i = 0; i < value.Length; i++)
                    value[i] = FixSQL(inStrings[i]);
            }
            return value;
        }

        /// <summary>
        /// Escaping for a plain quoted literal, without the LIKE wildcard handling.
        /// </summary>
        private static string FixSQL(string inString)
        {
            return FixSQL(inString, false);
        }

        private static string FixSQL(string inString, bool inForLike)
        {
            string value = null;
            if (inString != null)
            {
                // Doubling single quotes keeps the text inside a quoted literal: o'k becomes o''k.
                value = inString.Replace("'", "''");
                if (inForLike)
                {
                    // The bracket goes first so the brackets added around % and _ on the next
                    // lines are not escaped again; replacing '[' last would turn "[%]" into
                    // "[[]%]". Example: 5%_o'k becomes 5[%][_]o''k.
                    value = value.Replace("[", "[[]");
                    value = value.Replace("%", "[%]");
                    value = value.Replace("_", "[_]");
                }
            }
            return value;
        }


        /// <summary>
        /// Gets the calculate questions info.
        /// </summary>
        /// <param name="inProjectID">The calculate ID.</param>
        /// <param name="inQuestionIDs">The calculate, question ids.</param>
        /// <param name="outError">The out error.</param>
        /// <returns></returns>
        private SOQuestion[] GetProjectQuestionsInfo(Guid inProjectID, string[] inQuestionIDs, eSOQuestionType[] inQuestionTypes, int? inMask, int? inMaxText, out string outError)
        {
            // Null until a single result table arrives, so null means failure or no table, while
            // an empty array means no matching questions.
            List<SOQuestion> aList = null;
            outError = null;
            try
            {
                // ChoicesDataMerge cube grouped by question ID and full chapter, so FullChapter is
                // read from its group column while order, chapter, text, title and index come from
                // max() expressions.
                SimpleGroupingQueryDescriptor q = new SimpleGroupingQueryDescriptor()
                {
                    ProjectID = inProjectID,
                    Start = DateTime.MinValue,
                    End = DateTime.MaxValue,
                    NoMeasurements = true,
                    CubeType = eCubeType.ChoicesDataMerge,
                    GroupByKnownCols = new int[] { (int)eAnswerDataCubeKnownColumns.QuestionId, (int)eAnswerDataCubeKnownColumns.QuestionFullChapter },
                    SortColumns = new SortColumn[1]
                    {
                       GenerateNewSortColumn()
                    },
                };
                // Sorts on QuestionOrder, which reaches the result only as the max() expression
                // added below.
                q.SortColumns[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionOrder;
                q.SortColumns[0].SortAsc = true;

                // Five max() expressions, each named with its enum member's ToString text; the
                // row-reading code finds the result columns by that same text, so a name must
                // change in both places together.
                List<ExpressionDef> aExpresions = new List<ExpressionDef>();
                ExpressionDef anExpression = null;
                anExpression = new ExpressionDef()
                {
                    ColumnName = eAnswerDataCubeKnownColumns.QuestionOrder.ToString(),
                    ExpFormat = "max({0})"
                };
                anExpression.ExpParts = new ExpresionColumn[] 
                {
                    new ExpresionColumn()
                    {
                        ColumnType = eExpressionColumnType.eKnown,
                        ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionOrder
                    }
                };
                aExpresions.Add(anExpression);
                anExpression = new ExpressionDef()
                {
                    ColumnName = eAnswerDataCubeKnownColumns.QuestionChapter.ToString(),
                    ExpFormat = "max({0})"
                };
                anExpression.ExpParts = new ExpresionColumn[] 
                {
                    new ExpresionColumn()
                    {
                        ColumnType = eExpressionColumnType.eKnown,
                        ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionChapter
                    }
                };
                aExpresions.Add(anExpression);
                anExpression = new ExpressionDef()
                {
                    ColumnName = eAnswerDataCubeKnownColumns.QuestionText.ToString(),
                    ExpFormat = "max({0})"
                };
                anExpression.ExpParts = new ExpresionColumn[] 
                {
                    new ExpresionColumn()
                    {
                        ColumnType = eExpressionColumnType.eKnown,
                        ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionText
                    }
                };
                aExpresions.Add(anExpression);
                anExpression = new ExpressionDef()
                {
                    ColumnName = eAnswerDataCubeKnownColumns.QuestionTitle.ToString(),
                    ExpFormat = "max({0})"
                };
                anExpression.ExpParts = new ExpresionColumn[] 
                {
                    new ExpresionColumn()
                    {
                        ColumnType = eExpressionColumnType.eKnown,
                        ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionTitle
                    }
                };
                aExpresions.Add(anExpression);
                anExpression = new ExpressionDef()
                {
                    ColumnName = eAnswerDataCubeKnownColumns.QuestionIndex.ToString(),
                    ExpFormat = "max({0})"
                };
                anExpression.ExpParts = new ExpresionColumn[] 
                {
                    new ExpresionColumn()
                    {
                        ColumnType = eExpressionColumnType.eKnown,
                        ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionIndex
                    }
                };
                aExpresions.Add(anExpression);
                q.Expressions = aExpresions.ToArray();

                // A filter is added only for an argument that is given; with none, FilterInfos
                // becomes an empty array rather than null.
                List<FilterInfoCube> filterInfos = new List<FilterInfoCube>();

                if (inQuestionIDs != null && inQuestionIDs.Length > 0)
                {
                    // Matches questions whose QuestionId is one of the given ID strings.
                    FilterInfoCube filterInfo1 = new FilterInfoCube()
                    {
                        Column = -1,
                        KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionId,
                        Values = inQuestionIDs,
                    };
                    filterInfos.Add(filterInfo1);
                }
                if (inMask != null && inMask.HasValue)
                {
                    // The mask filter has no Values; it sets Mask from inMask with UseMask and
                    // IsNot true, as requested by the distribution methods with the Choice flag.
                    FilterInfoCube filterInfo1 = new FilterInfoCube()
                    {
                        Column = -1,
                        KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionFlags,
                        Mask = inMask.Value,
                        IsNot = true,
                        UseMask = true,
                    };
                    filterInfos.Add(filterInfo1);
                }
                if (inQuestionTypes != null && inQuestionTypes.Length > 0)
                {
                    FilterInfoCube filterInfo1 = new FilterInfoCube()
                    {
                        Column = -1,
                        KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionType,
                        Values = new string[inQuestionTypes.Length],
                    };
                    // Each type goes in as its integer value in text; a type whose value is 7
                    // becomes "7".
                    for (int i = 0; i < inQuestionTypes.Length; i++)
                    {
                        filterInfo1.Values[i] = ((int)inQuestionTypes[i]).ToString();
                    }
                    filterInfos.Add(filterInfo1);
                }
                q.FilterInfos = filterInfos.ToArray();

                DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(q, out outError);

                if (ds != null && ds.Tables.Count == 1)
                {
                    DataTable aTable = ds.Tables[0];
                    aList = new List<SOQuestion>();
                    // Column positions are looked up once by name before the loop. A name that
                    // isn't found gives -1, and indexing a row with -1 throws, which the catch
                    // turns into outError.
                    int idxQuestionText = aTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionText.ToString());
                    int idxQuestionTitle = aTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionTitle.ToString());
                    int idxQuestionChapter = aTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionChapter.ToString());
                    int idxQuestionFullChapter = aTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionFullChapter.ToString());
                    int idxQuestionIndex = aTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionIndex.ToString());
                    foreach (DataRow aRow in aTable.Rows)
                    {
                        // ID comes from column 0 and must be a string; a DBNull or non-string
                        // value throws InvalidCastException.
                        SOQuestion sItem = new SOQuestion()
                        {
                            ID = (string)aRow[0],
                            Text = (string)aRow[idxQuestionText],
                        };
                        // Text is cut only when inMaxText is set, is not -1 and is shorter than
                        // the text. With 10 and a 25-character text, the first 10 characters plus
                        // "..." give 13; a text of exactly 10 is kept whole. A value of 0 leaves
                        // just "...", and a negative value other than -1 makes Substring throw.
                        if (inMaxText != null && inMaxText.HasValue && inMaxText.Value != -1 && sItem.Text != null && sItem.Text.Length > inMaxText.Value)
                        {
                            sItem.Text = sItem.Text.Substring(0, inMaxText.Value) + "...";
                        }
                        // Title, Chapter and FullChapter are cast to string and QIdx to int; a
                        // DBNull in any of them throws and ends the loop, leaving aList with the
                        // questions read so far.
                        sItem.Title = (string)aRow[idxQuestionTitle];
                        sItem.Chapter = (string)aRow[idxQuestionChapter];
                        sItem.FullChapter = (string)aRow[idxQuestionFullChapter];
                        sItem.QIdx = (int)aRow[idxQuestionIndex];
                        aList.Add(sItem);
                    }
                }

            }
            catch (Exception ex)
            {
                // Because aList may already hold some rows when an exception lands here, the
                // caller can get a partial array together with a non-null outError.
                outError = ex.ToString();
            }
            if (aList == null)
                return null;
            return aList.ToArray();
        }

        #endregion

    }
}

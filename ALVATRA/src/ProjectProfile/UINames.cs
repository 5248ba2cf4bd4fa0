/*
 * Holds a set of replaceable user-interface texts, one private string per text, each read and
 * written through a public property whose Category and Description attributes let a property
 * display such as a PropertyGrid group the entries and show the default wording. Other code can
 * also fetch any text by key: GetString switches on an eUserStrings member and returns the
 * matching field, or null when that text was never set. IsEmpty reports whether every field it
 * tests is still null, and Browsable(false) hides it from property displays. Nothing in the class
 * assigns the defaults quoted in the descriptions, since every field starts null, so callers must
 * treat null as "not replaced".
 */
using System.Data.SqlClient;
using System.ComponentModel;


namespace ALVATRA.ProjectProfile
{
	/// <summary>
	/// Instances are plain mutable holders with no constructor, validation or change notification,
	/// so each setter stores exactly what it receives, including null or an empty string. Null
	/// means the text was never set, while an empty string counts as set for both GetString and
	/// IsEmpty.
	/// </summary>
	public class UINames
	{
		#region Containers

		// MENUS SECTION
		//==============
		private string mMenuObservationsByDay;
		/// <summary>
		/// Each field in this region backs one property below and is reached by one eUserStrings
		/// member. Adding a text means adding the field, the property and the enum member, then
		/// extending both the GetString switch and the IsEmpty chain, or the text cannot be fetched
		/// by key or is ignored by the emptiness test.
		/// </summary>
		private string mMenuSearchObservations;
		private string mMenuKPI;
		private string mMenuReports;

		// KPI SECTION
		//==============
		private string mKPICount;

		// ObservationsHighLow SECTION
		//==============
		private string mViewObservationsHighLowTitle;
		/// <summary>
		/// The high/low view texts share the Hi/Low property category with MenuObservationsByDay,
		/// so they appear together in a grouped property display even though they sit in separate
		/// field blocks here.
		/// </summary>
		private string mViewObservationsHighLowHeader;
		private string mViewObservationsHighLowSubHeader;
		private string mViewObservationsHighLowChartDescriptionHigh;
		private string mViewObservationsHighLowChartDescriptionLow;

		// SearchObservation SECTION
		//==============
		private string mSearchObservationHeader;
		private string mSearchObservationSubHeader;

		// ObservationsList SECTION
		//==============
		private string mObsListCountHeadr;
		/// <summary>
		/// The two observation-list texts are the only properties without a Category attribute, so
		/// a grouping display puts them in its default group rather than next to the search texts.
		/// </summary>
		private string mObsListNoDataMsg;

		// Reports SECTION
		//==============
		private string mViewReportsHeader;
		private string mViewReportsSubHeader;
		private string mViewReportsPerformanceReportName;
		private string mViewReportsCategoryScoreReportName;
		private string mViewReportsStoreReportName;
		private string mViewReportsConcentrateReportName;
		private string mViewReportsVisitationReportName;
		private string mViewReportsAllReportsName;
		private string mViewReportsTimeScoresName;
		private string mViewReportsScoreReportsName;
		/// <summary>
		/// Time-score texts are split between this block and the grid-columns block below, where
		/// the matching header field is declared. All of them are exposed under the Reports
		/// category.
		/// </summary>
		private string mViewReportsTimeScoresNameSubHeader;
		private string mViewReportPerformanceHeader;
		private string mViewReportPerformanceSubHeader;

		// Visitation Report SECTION
		//==============
		private string mVisitReportTitle;
		/// <summary>
		/// Stored verbatim and returned verbatim by the VisitReportSubTitleFmt property and by
		/// GetString. This class does no formatting of it.
		/// </summary>
		private string mVisitReportSubTitleFmt;
		private string mObservationReport_GetMainColumnTextStrFmt1stItem;

		// ReportScores SECTION
		//==============
		private string mReportScores_LnkSubjectIDText;
		private string mReportScores_LnkSubmitDayText;
		private string mReportScores_LnkCountText;
		private string mReportScoreChartLegendName;

		// ObservationReportData SECTION
		//==============
		private string mObservationReport_GetLocationPanelTitle;
		private string mObservationReport_LocationDataDateColumn;
		private string mObservationReport_LocationDataEntryTime;
		private string mObservationReport_LocationDataExitTime;

		// ObservationsSecurityLog SECTION
		//==============
		private string mViewObservationsSecurityLogTitle;
		private string mViewObservationsSecurityLogHeader;
		private string mViewObservationsSecurityLogSubHeader;

		// GridColumns SECTION
		//==============
		private string mGridColumnsStartTime;
		private string mGridColumnsSurveyorName;
		private string mGridColumnsLocationName;
		private string mGridColumnsScore;
		private string mGridColumnsLinkToView;
		private string mGridColumnsSubjectID;
		/// <summary>
		/// Declared among the grid column texts, but its property is in the Reports category and is
		/// keyed as ViewReportsTimeScoresNameHeader in eUserStrings.
		/// </summary>
		private string mViewReportsTimeScoresNameHeader;
		/// <summary>
		/// Its property is grouped under the category "KPI", which is a different string from the
		/// "KPIs" used by MenuKPI and KPICount. A grouping display therefore shows two separate
		/// groups.
		/// </summary>
		private string mKPISubHeader;

		// SearchParamsPanel
		//==============
		private string mQuestionsSelectorTitle;
		private string mTimeSelectorTitle;
		private string mOtherParamsTitle;
		private string mGroupFilterTitle;
		/// <summary>
		/// Exposed as the CustomFieldsFilterTitle property, but GetString reaches it through
		/// eUserStrings.CustomFieldTitle, so the key name and the property name do not match.
		/// </summary>
		private string mCustomFieldsFilterTitle;


		// SubjectViewedSummary
		//==============
		private string mSubjectViewedSummary;

		// ViewAlertLog SECTION
		//==============
		private string mViewAlertLogTitle;
		private string mViewAlertLogHeader;
		/// <summary>
		/// The three alert-log texts form one Alerts category group and are tested together in
		/// IsEmpty.
		/// </summary>
		private string mViewAlertLogSubHeader;

		// DistributionReport
		//==============
		private string mViewReportDistribution;
		private string mReportDistributionTitle;

		// Observations By Day
		//==============
		private string mObservationsByDayGraph_Observations;

		//PopUp Dlg.
		//======================
		private string mPleaseEnterObservationIdPopUp;

		// Gauge Report Section
		//==============
		private string mViewGaugeReport;
		private string mViewGaugeReportHeader;
		private string mViewGaugeReportSubHeader;
		private string mGaugeReportTitle;
        
        //QuestionScore Report Section
		//==============
		private string mViewQuestionScoreReportName;
		private string mViewQuestionScoreReportHeader;
		private string mViewQuestionScoreReportSubHeader;

		//Hierarchies Report Section
		//==============
		private string mHeaderGeneralCrossSection;
		/// <summary>
		/// Used with mShowEntireProject and mHeaderGeneralCrossSection, all under the General
		/// category. Each one is independent, so setting one leaves the others null.
		/// </summary>
		private string mEntireProject;
		private string mShowEntireProject;
        
		// Scores Report SECTION
		//==============
		private string mRootScore;
		private string mReportScoreGeneralName;
		private string mViewReportScoresHeader;
		private string mViewReportScoresSubHeader;

		/// <summary>
		/// The irregular and all-questions reports each have four separate texts: a plain one, a
		/// Name, a Header and a SubHeader. Setting one never fills another, so a report that reads
		/// several of them needs each one assigned.
		/// </summary>
		private string mViewReportIrregularHeader;
		private string mViewReportIrregularSubHeader;
		private string mViewReportAllQuestionsHeader;
		private string mViewReportAllQuestionsSubHeader;
		private string mViewReportIrregularName;
		private string mViewReportAllQuestionsName;
		private string mViewReportIrregular;
		private string mViewReportAllQuestions;

		//ObservationReport - Score Area
		//============================
		private string mCtrlObservationReport_MainScoreTop;

		//ObservationReport - WeightTable
		//============================
		private string mVisitReportWeightTable_RootScoreHeader;
		/// <summary>
		/// The four weight-table header fields map one-to-one onto same-named properties and enum
		/// members. Only their order differs between the field list and the enum.
		/// </summary>
		private string mVisitReportWeightTable_CategoryHeader;
		private string mVisitReportWeightTable_PercentHeader;
		private string mVisitReportWeightTable_WeightsHeader;

		//ObservationReport - Visit Report Charts
		//============================
		private string mVisitReportScoreBarChartTitle_1stItem;
		/// <summary>
		/// This field backs the property VisitReportScoreBarChartTitle_Header, and
		/// mVisitReportScoreBarChartTitle_1stItem, declared just above, backs
		/// VisitReportScoreBarChartTitle_SubHeader. GetString keys them by the _1stItem and
		/// _2ndItem enum members, so the property names do not reveal which key returns them.
		/// </summary>
		private string mVisitReportScoreBarChartTitle_2ndItem;
		private string mVisitReportSubScoreBarChartTitle;

		//Report Distribution - Change page links
		//============================
		private string mPerfomanceGoToDistribReport;
		/// <summary>
		/// The field, property and enum member share this spelling, but GetString links them only
		/// through an explicit case label. Renaming one of them does not change the others.
		/// </summary>
		private string mPerfomanceGoToGoodAnswerObswervations;
		private string mPerfomanceGoToBadAnswerObswervations;

		//Header Texts
		//============================
		private string mNewHeaderChangeProjectText;
		/// <summary>
		/// Both header texts are in the General category and are keyed in eUserStrings under the
		/// same names.
		/// </summary>
		private string mNewHeaderObservationIDText;

		//Distrib Other Text
		//============================
		private string mDistribOtherAnswers;

		//ViewObservationByIDReport
		//============================
		private string mViewObservationByIDHeader;
		private string mSearchObservationResultsHeader;

		//News report - Perf
		//============================
		private string mViewReportsPerfTimeName;
		/// <summary>
		/// Paired with mViewReportsPerfTimeName and the sub-header below. All three are separate
		/// fields under the Reports category.
		/// </summary>
		private string mViewReportsTimePerfNameHeader;
		private string mViewReportsTimePerfNameSubHeader;

		//LocationIDHeader
		//============================
		private string mCategory;
		private string mLocationIDHeader;
		/// <summary>
		/// This field, mLocationIDHeader and mCategory are each exposed under General. IsEmpty
		/// tests all three.
		/// </summary>
		private string mIsNumHeader;

		//News report - Q Score
		//============================
		private string mViewReportsQScoreTimeName;
		private string mViewReportsTimeQScoreNameHeader;
		/// <summary>
		/// The question-score time-report texts are the last fields, the last enum members and the
		/// last terms of IsEmpty. Keeping new entries in the same order in all three places makes
		/// the lists easier to compare.
		/// </summary>
		private string mViewReportsTimeQScoreNameSubHeader;

		#endregion Containers
		/// <summary>
		/// Returns a fixed caption whatever the contents, so a display that shows this object by
		/// its string form gives no hint of which texts are set.
		/// </summary>
		public override string ToString()
		{
			// The caption is constant. Use IsEmpty, not this string, to tell whether anything has
			// been replaced.
			return "Replace Report Site Texts";
		}

		/// <summary>
		/// Part of the General category. Like every property here it passes straight through to its
		/// field, so reading it before any assignment gives null. GetString reaches the same field
		/// through eUserStrings.IsNumHeader.
		/// </summary>
		[Category("General")]
		[Description("LocationIDHeader.\r\nDefault: שדה נומרי ")]
		public string IsNumHeader
		{
			get { return mIsNumHeader; }
			set { mIsNumHeader = value; }
		}

		/// <summary>
		/// Backed by mLocationIDHeader. IsEmpty tests this field, so assigning even an empty string
		/// makes the whole object report as non-empty.
		/// </summary>
		[Category("General")]
		[Description("LocationIDHeader.\r\nDefault: קוד מיקום ")]
		public string LocationIDHeader
		{
			get { return mLocationIDHeader; }
			set { mLocationIDHeader = value; }
		}

		/// <summary>
		/// The Category attribute above still resolves to the System.ComponentModel attribute,
		/// because attribute names are looked up as types and not as members like this property.
		/// The property itself is just the stored text keyed by eUserStrings.Category.
		/// </summary>
		[Category("General")]
		[Description("Category.\r\nDefault: קטגוריה ")]
		public string Category
		{
			get { return mCategory; }
			set { mCategory = value; }
		}

		/// <summary>
		/// Setting null here returns the text to the unset state. GetString then returns null for
		/// NewHeaderChangeProjectText again.
		/// </summary>
		[Category("General")]
		[Description("Header - Change Project.\r\nDefault: החלף פרוייקט ")]
		public string NewHeaderChangeProjectText
		{
			get { return mNewHeaderChangeProjectText; }
			set { mNewHeaderChangeProjectText = value; }
		}

		/// <summary>
		/// Backed by mSearchObservationResultsHeader and keyed by the enum member of the same name.
		/// It is separate from SearchObservationHeader in the Search category.
		/// </summary>
		[Category("General")]
		[Description("Search Observation Results Header.\r\nDefault: חיפוש בקרות ")]
		public string SearchObservationResultsHeader
		{
			get { return mSearchObservationResultsHeader; }
			set { mSearchObservationResultsHeader = value; }
		}

		/// <summary>
		/// Keyed as ViewObservationByIDHeader, although its Description labels it as the visit
		/// report title header. It is a separate field from VisitReportTitle under Visit Report.
		/// </summary>
		[Category("General")]
		[Description("Header - Visit Report Title.\r\nDefault: דוח ביקור ")]
		public string ViewObservationByIDHeader
		{
			get { return mViewObservationByIDHeader; }
			set { mViewObservationByIDHeader = value; }
		}

		/// <summary>
		/// Part of the General category with the other header texts. Stored without trimming or
		/// checks.
		/// </summary>
		[Category("General")]
		[Description("Header - Observation Num.\r\nDefault: בקרה מס' ")]
		public string NewHeaderObservationIDText
		{
			get { return mNewHeaderObservationIDText; }
			set { mNewHeaderObservationIDText = value; }
		}

		/// <summary>
		/// Part of the Reports category, while the bad-answer link text further down is grouped
		/// under Visit Report. A grouping display therefore splits these three related link texts.
		/// </summary>
		[Category("Reports")]
		[Description("Performance report - Show distribution report text.\r\nDefault: הצג דוח התפלגות לשאלה ")]
		public string PerfomanceGoToDistribReport
		{
			get { return mPerfomanceGoToDistribReport; }
			set { mPerfomanceGoToDistribReport = value; }
		}

		/// <summary>
		/// Backed by mPerfomanceGoToGoodAnswerObswervations. The member names keep this spelling in
		/// the field, the property and eUserStrings.
		/// </summary>
		[Category("Reports")]
		[Description("Performance report - Show observations with good answers.\r\nDefault: הצג בקרות עם תשובות רצויות ")]
		public string PerfomanceGoToGoodAnswerObswervations
		{
			get { return mPerfomanceGoToGoodAnswerObswervations; }
			set { mPerfomanceGoToGoodAnswerObswervations = value; }
		}

		/// <summary>
		/// The category here is Visit Report, unlike the two sibling link texts, so this property
		/// appears in a different group of a property display.
		/// </summary>
		[Category("Visit Report")]
		[Description("Performance report - Show observations with unwanted answers.\r\nDefault: הצג בקרות עם תשובות לא רצויות ")]
		public string PerfomanceGoToBadAnswerObswervations
		{
			get { return mPerfomanceGoToBadAnswerObswervations; }
			set { mPerfomanceGoToBadAnswerObswervations = value; }
		}


		/// <summary>
		/// Reads and writes mVisitReportScoreBarChartTitle_2ndItem. Fetching the same text by key
		/// therefore needs eUserStrings.VisitReportScoreBarChartTitle_2ndItem, not a member named
		/// _Header.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report score bar chart title.\r\nDefault: גרף ציוני קטגוריות ראשיות ")]
		public string VisitReportScoreBarChartTitle_Header
		{
			get { return mVisitReportScoreBarChartTitle_2ndItem; }
			set { mVisitReportScoreBarChartTitle_2ndItem = value; }
		}

		/// <summary>
		/// Reads and writes mVisitReportScoreBarChartTitle_1stItem, so its key in GetString is
		/// eUserStrings.VisitReportScoreBarChartTitle_1stItem.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report score bar chart title - Root score.\r\nDefault: ציון משוקלל ")]
		public string VisitReportScoreBarChartTitle_SubHeader
		{
			get { return mVisitReportScoreBarChartTitle_1stItem; }
			set { mVisitReportScoreBarChartTitle_1stItem = value; }
		}
		/// <summary>
		/// A single stand-alone field with no pairing. Keyed by the enum member of the same name.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report sub score bar chart title.\r\nDefault:גרף ציוני תתי קטגוריות")]
		public string VisitReportSubScoreBarChartTitle
		{
			get { return mVisitReportSubScoreBarChartTitle; }
			set { mVisitReportSubScoreBarChartTitle = value; }
		}

		/// <summary>
		/// The weight-table headers are four independent fields. Setting one does not affect the
		/// others, and each is tested separately by IsEmpty.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report weight table weights header.\r\nDefault:משקלות")]
		public string VisitReportWeightTable_WeightsHeader
		{
			get { return mVisitReportWeightTable_WeightsHeader; }
			set { mVisitReportWeightTable_WeightsHeader = value; }
		}

		/// <summary>
		/// Backed by mVisitReportWeightTable_RootScoreHeader. It is distinct from RootScore under
		/// Reports even though the two describe related wording.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report weight table root score header.\r\nDefault:ציון")]
		public string VisitReportWeightTable_RootScoreHeader
		{
			get { return mVisitReportWeightTable_RootScoreHeader; }
			set { mVisitReportWeightTable_RootScoreHeader = value; }
		}

		/// <summary>
		/// Backed by its own field, not by the General Category property, so the two can hold
		/// different texts.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report weight table category header.\r\nDefault:קטגוריה")]
		public string VisitReportWeightTable_CategoryHeader
		{
			get { return mVisitReportWeightTable_CategoryHeader; }
			set { mVisitReportWeightTable_CategoryHeader = value; }
		}

		/// <summary>
		/// The last of the four weight-table headers. GetString lists the same four in the enum's
		/// order.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report weight table percent header..\r\nDefault:אחוז")]
		public string VisitReportWeightTable_PercentHeader
		{
			get { return mVisitReportWeightTable_PercentHeader; }
			set { mVisitReportWeightTable_PercentHeader = value; }
		}
		/// <summary>
		/// Grouped under Visit Report. Its Description default matches that of RootScore and of
		/// VisitReportScoreBarChartTitle_SubHeader, but all three are separate fields.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit report Main Score Lable Text.\r\nDefault:ציון משוקלל")]
		public string CtrlObservationReport_MainScoreTop
		{
			get { return mCtrlObservationReport_MainScoreTop; }
			set { mCtrlObservationReport_MainScoreTop = value; }
		}
		/// <summary>
		/// The plain, Name and Header variants of the irregular report share one Description
		/// default but are stored apart. A caller asking for one gets null if only another was set.
		/// </summary>
		[Category("Reports")]
		[Description("ReportIrregular Header.\r\nDefault:דוח חריגים")]
		public string ViewReportIrregular
		{
			get { return mViewReportIrregular; }
			set { mViewReportIrregular = value; }
		}
		/// <summary>
		/// Same arrangement as the irregular report: plain, Name, Header and SubHeader are four
		/// separate stored texts.
		/// </summary>
		[Category("Reports")]
		[Description("ReportAllQuestions Header.\r\nDefault:דוח שאלות")]
		public string ViewReportAllQuestions
		{
			get { return mViewReportAllQuestions; }
			set { mViewReportAllQuestions = value; }
		}
		/// <summary>
		/// Backed by mViewReportIrregularName and keyed by eUserStrings.ViewReportIrregularName.
		/// </summary>
		[Category("Reports")]
		[Description("ReportIrregular Header.\r\nDefault:דוח חריגים")]
		public string ViewReportIrregularName
		{
			get { return mViewReportIrregularName; }
			set { mViewReportIrregularName = value; }
		}
		/// <summary>
		/// Backed by mViewReportAllQuestionsName and keyed by the enum member of the same name.
		/// </summary>
		[Category("Reports")]
		[Description("ReportAllQuestions Header.\r\nDefault:דוח שאלות")]
		public string ViewReportAllQuestionsName
		{
			get { return mViewReportAllQuestionsName; }
			set { mViewReportAllQuestionsName = value; }
		}
		/// <summary>
		/// Backed by mViewReportsTimePerfNameHeader. Note the word order, TimePerf, differs from
		/// the PerfTime used in ViewReportsPerfTimeName.
		/// </summary>
		[Category("Reports")]
		[Description("ReportTimePerf Header.\r\nDefault:דוח רמת ביצועים לפי תקופות")]
		public string ViewReportsTimePerfNameHeader
		{
			get { return mViewReportsTimePerfNameHeader; }
			set { mViewReportsTimePerfNameHeader = value; }
		}

		/// <summary>
		/// Backed by mViewReportsTimeQScoreNameHeader. As with the performance texts, the header
		/// puts Time before QScore while the name property puts QScore first.
		/// </summary>
		[Category("Reports")]
		[Description("ReportTimeQScore Header.\r\nDefault:דוח רמת ציונים לשאלה לפי תקופות")]
		public string ViewReportsTimeQScoreNameHeader
		{
			get { return mViewReportsTimeQScoreNameHeader; }
			set { mViewReportsTimeQScoreNameHeader = value; }
		}

		/// <summary>
		/// Header text for the irregular report, separate from both the plain ViewReportIrregular
		/// and the Name variant.
		/// </summary>
		[Category("Reports")]
		[Description("ReportIrregular Header.\r\nDefault:דוח חריגים")]
		public string ViewReportIrregularHeader
		{
			get { return mViewReportIrregularHeader; }
			set { mViewReportIrregularHeader = value; }
		}
		/// <summary>
		/// Sub-header of the irregular report. IsEmpty tests it along with the other three
		/// irregular texts.
		/// </summary>
		[Category("Reports")]
		[Description("ReportIrregular Sub Header.\r\nDefault:כאן ניתן למצוא את התשובות החריגות לפי מאפייני חתך שונים")]
		public string ViewReportIrregularSubHeader
		{
			get { return mViewReportIrregularSubHeader; }
			set { mViewReportIrregularSubHeader = value; }
		}
		[Category("Reports")]
		[Description("ReportAllQuestions Header.\r\nDefault:דוח שאלות")]
		public string ViewReportAllQuestionsHeader
		{
			get { return mViewReportAllQuestionsHeader; }
			set { mViewReportAllQuestionsHeader = value; }
		}
		/// <summary>
		/// Sub-header of the all-questions report. It is the last of that report's four separate
		/// texts.
		/// </summary>
		[Category("Reports")]
		[Description("ReportAllQuestions Sub Header.\r\nDefault:כאן ניתן למצוא את התשובות לשאלות לפי מאפייני חתך שונים")]
		public string ViewReportAllQuestionsSubHeader
		{
			get { return mViewReportAllQuestionsSubHeader; }
			set { mViewReportAllQuestionsSubHeader = value; }
		}
		/// <summary>
		/// A single text in the Reports category, keyed as DistribOtherAnswers.
		/// </summary>
		[Category("Reports")]
		[Description("DistributionReport - Other Answers.\r\nDefault:אחר")]
		public string DistribOtherAnswers
		{
			get { return mDistribOtherAnswers; }
			set { mDistribOtherAnswers = value; }
		}

		/// <summary>
		/// Header of the category scores report. It is independent of
		/// ViewReportsCategoryScoreReportName, which names the same report in the reports list.
		/// </summary>
		[Category("Reports")]
		[Description("ReportScore Header.\r\nDefault:דוח ציונים לקטגוריות")]
		public string ViewReportScoresHeader
		{
			get { return mViewReportScoresHeader; }
			set { mViewReportScoresHeader = value; }
		}
		[Category("Reports")]
		[Description("ReportScore Sub Header.\r\nDefault:כאן ניתן לראות את הציונים בחתכים השונים")]
		public string ViewReportScoresSubHeader
		{
			get { return mViewReportScoresSubHeader; }
			set { mViewReportScoresSubHeader = value; }
		}
		/// <summary>
		/// Backed by mReportScoreGeneralName. It is a different field from
		/// ReportScoreChartLegendName under Scores Report.
		/// </summary>
		[Category("Reports")]
		[Description("ReportScore General Name.\r\nDefault:שם")]
		public string ReportScoreGeneralName
		{
			get { return mReportScoreGeneralName; }
			set { mReportScoreGeneralName = value; }
		}
		/// <summary>
		/// Backed by mRootScore under Reports. Separate from the visit report's weight-table and
		/// bar-chart texts that carry the same default wording.
		/// </summary>
		[Category("Reports")]
		[Description("RootScore.\r\nDefault:ציון משוקלל")]
		public string RootScore
		{
			get { return mRootScore; }
			set { mRootScore = value; }
		}

		/// <summary>
		/// Grouped under General. Its Description marks it as a header text, but it is stored and
		/// fetched like every other string.
		/// </summary>
		[Category("General")]
		[Description("Header - MustEnterIdPopUp.\r\nDefault:יש להכניס מס' בקרה")]
		public string PleaseEnterObservationIdPopUp
		{
			get { return mPleaseEnterObservationIdPopUp; }
			set { mPleaseEnterObservationIdPopUp = value; }
		}

		/// <summary>
		/// These three General texts share no storage: HeaderGeneralCrossSection, EntireProject and
		/// ShowEntireProject each have their own field.
		/// </summary>
		[Category("General")]
		[Description("Header - GeneralCrossSection.\r\nDefault:חתך כללי")]
		public string HeaderGeneralCrossSection
		{
			get { return mHeaderGeneralCrossSection; }
			set { mHeaderGeneralCrossSection = value; }
		}
		/// <summary>
		/// Backed by mEntireProject and keyed by eUserStrings.EntireProject.
		/// </summary>
		[Category("General")]
		[Description("EntireProject.\r\nDefault:כלל המערכת")]
		public string EntireProject
		{
			get { return mEntireProject; }
			set { mEntireProject = value;}
		}

		[Category("General")]
		[Description("ShowEntireProject.\r\nDefault:הצג את כלל המערכת")]
		public string ShowEntireProject
		{
			get { return mShowEntireProject; }
			set { mShowEntireProject = value; }
		}

		/// <summary>
		/// Category "KPIs" groups this with KPICount. KPISubHeader uses "KPI" and so lands in a
		/// separate group.
		/// </summary>
		[Category("KPIs")]
		[Description("Menu - KPI.\r\nDefault: לוח מחוונים")]
		public string MenuKPI
		{
			get { return mMenuKPI;}
			set { mMenuKPI = value;}
		}

		/// <summary>
		/// Grouped under Reports. Its Description starts with the same "Menu - KPI" label as
		/// MenuKPI, but it is backed by mMenuReports.
		/// </summary>
		[Category("Reports")]
		[Description("Menu - KPI.\r\nDefault: דוחות")]
		public string MenuReports
		{
			get { return mMenuReports;}
			set { mMenuReports = value;}
		}

		/// <summary>
		/// Part of the Hi/Low category, so in a grouped display it sits beside the high/low view
		/// texts rather than beside the other menu texts.
		/// </summary>
		[Category("Hi/Low")]
		[Description("Menu - Last Items.\r\nDefault: בקרות אחרונות")]
		public string MenuObservationsByDay
		{
			get { return mMenuObservationsByDay;}
			set { mMenuObservationsByDay = value;}
		}

		/// <summary>
		/// Shares the Search category with the search header and sub-header.
		/// </summary>
		[Category("Search")]
		[Description("Menu - Search Items.\r\nDefault: חיפוש בקרות")]
		public string MenuSearchObservations
		{
			get { return mMenuSearchObservations;}
			set { mMenuSearchObservations = value;}
		}

		/// <summary>
		/// Backed by mKPICount. GetString keys it as eUserStrings.KPICount.
		/// </summary>
		[Category("KPIs")]
		[Description("KPI - The representing sentence before items amount.\r\nDefault: מספר הבקרות בחתך זה: ")]
		public string KPICount
		{
			get { return mKPICount;}
			set { mKPICount = value;}
		}

		/// <summary>
		/// The window title, header and sub-header of the high/low view are three separate fields
		/// that share wording in their defaults.
		/// </summary>
		[Category("Hi/Low")]
		[Description("Last Items - Window Title.\r\nDefault: בקרות אחרונות")]
		public string ViewObservationsHighLowTitle
		{
			get { return mViewObservationsHighLowTitle;}
			set { mViewObservationsHighLowTitle = value;}
		}

		[Category("Hi/Low")]
		[Description("Last Items - Header.\r\nDefault: בקרות אחרונות")]
		public string ViewObservationsHighLowHeader
		{
			get { return mViewObservationsHighLowHeader;}
			set { mViewObservationsHighLowHeader = value;}
		}

		[Category("Hi/Low")]
		[Description("Last Items - Sub Header.\r\nDefault: כאן ניתן למצוא את הבקרות האחרונות לפי ימים. הבקרות החדשות ביותר מופיעות ראשונות.ניתן ללחוץ על היום המתאים כדי לראות את הבקרות")]
		public string ViewObservationsHighLowSubHeader
		{
			get { return mViewObservationsHighLowSubHeader;}
			set { mViewObservationsHighLowSubHeader = value;}
		}

		/// <summary>
		/// The high-score and low-score chart descriptions are separate. A caller needing both must
		/// read two keys.
		/// </summary>
		[Category("Hi/Low")]
		[Description("Last Items - Chart Description High Scores.\r\nDefault: הבקרות עם הציון הגבוה ביותר")]
		public string ViewObservationsHighLowChartDescriptionHigh
		{
			get { return mViewObservationsHighLowChartDescriptionHigh;}
			set { mViewObservationsHighLowChartDescriptionHigh = value;}
		}

		[Category("Hi/Low")]
		[Description("Last Items - Chart Description Low Scores.\r\nDefault: הבקרות עם הציון הנמוך ביותר")]
		public string ViewObservationsHighLowChartDescriptionLow
		{
			get { return mViewObservationsHighLowChartDescriptionLow;}
			set { mViewObservationsHighLowChartDescriptionLow = value;}
		}

		/// <summary>
		/// Backed by mSearchObservationHeader. SearchObservationResultsHeader under General is a
		/// different field.
		/// </summary>
		[Category("Search")]
		[Description("Search Items - Header.\r\nDefault: חיפוש בקרות")]
		public string SearchObservationHeader
		{
			get { return mSearchObservationHeader;}
			set { mSearchObservationHeader = value;}
		}

		[Category("Search")]
		[Description("Search Items - Sub Header.\r\nDefault: כאן ניתן לחפש בקרות לפי מאפיינים שונים")]
		public string SearchObservationSubHeader
		{
			get { return mSearchObservationSubHeader;}
			set { mSearchObservationSubHeader = value;}
		}

		/// <summary>
		/// No Category attribute, so grouping displays put this in their default group. The member
		/// name keeps the spelling Headr in the field and in eUserStrings.
		/// </summary>
		[Description("Items Result Table - The representing sentence before items amount.\r\nDefault: מספר בקרות: ")]
		public string ObsListCountHeadr
		{
			get { return mObsListCountHeadr;}
			set { mObsListCountHeadr = value;}
		}

		/// <summary>
		/// Also has no Category attribute. Returned through GetString by
		/// eUserStrings.ObsListNoDataMsg.
		/// </summary>
		[Description("Items Result Table - No data found message.\r\nDefault: לא נמצאו בקרות בחתך זה" )]
		public string ObsListNoDataMsg
		{
			get { return mObsListNoDataMsg;}
			set { mObsListNoDataMsg = value;}
		}

		/// <summary>
		/// Header of the reports overview, separate from MenuReports, although both carry the same
		/// default.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Header.\r\nDefault: דוחות")]
		public string ViewReportsHeader
		{
			get { return mViewReportsHeader;}
			set { mViewReportsHeader = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Sub Header.\r\nDefault: כאן ניתן למצוא את כל הדוחות אשר הוגדרו עבורך")]
		public string ViewReportsSubHeader
		{
			get { return mViewReportsSubHeader;}
			set { mViewReportsSubHeader = value;}
		}

		/// <summary>
		/// The report-name properties from here down each hold one entry's caption. They are
		/// independent, so an unset one yields null while its neighbours may be set.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Performance Report Name.\r\nDefault: דוח רמת ביצועים")]
		public string ViewReportsPerformanceReportName
		{
			get { return mViewReportsPerformanceReportName;}
			set { mViewReportsPerformanceReportName = value;}
		}

		/// <summary>
		/// Exposed in the Reports category among the report names, though its field is declared in
		/// the question-score block. Keyed by eUserStrings.ViewQuestionScoreReportName.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Question Score Report Name.\r\nDefault: דוח ציונים לשאלה")]
		public string ViewQuestionScoreReportName
		{
			get { return mViewQuestionScoreReportName;}
			set { mViewQuestionScoreReportName = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Score Report Name.\r\nDefault: דוח ציונים לקטגוריה")]
		public string ViewReportsCategoryScoreReportName
		{
			get { return mViewReportsCategoryScoreReportName;}
			set { mViewReportsCategoryScoreReportName = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Store Report Name.\r\nDefault: דוח סניפי")]
		public string ViewReportsStoreReportName
		{
			get { return mViewReportsStoreReportName;}
			set { mViewReportsStoreReportName = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Concentrate Report Name.\r\nDefault: דוח מרוכז")]
		public string ViewReportsConcentrateReportName
		{
			get { return mViewReportsConcentrateReportName;}
			set { mViewReportsConcentrateReportName = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Item Report Name.\r\nDefault: דוח בקרות")]
		public string ViewReportsVisitationReportName
		{
			get { return mViewReportsVisitationReportName;}
			set { mViewReportsVisitationReportName = value;}
		}

		[Category("Reports")]
		[Description("View Reports - All Reports Name.\r\nDefault: כל הדוחות")]
		public string ViewReportsAllReportsName
		{
			get { return mViewReportsAllReportsName;}
			set { mViewReportsAllReportsName = value;}
		}

		/// <summary>
		/// The Description default is the same as for ViewReportsTimeScoresNameHeader below, but
		/// the name and the header are stored apart.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Time Report Name.\r\nDefault: דוח ציונים ע''פ תקופות")]
		public string ViewReportsTimeScoresName
		{
			get { return mViewReportsTimeScoresName;}
			set { mViewReportsTimeScoresName = value;}
		}

		/// <summary>
		/// Backed by mViewReportsPerfTimeName and keyed by the enum member of the same name.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Perf Time Report Name.\r\nDefault: דוח רמת ביצועים לפי תקופות")]
		public string ViewReportsPerfTimeName
		{
			get { return mViewReportsPerfTimeName;}
			set { mViewReportsPerfTimeName = value;}
		}

		[Category("Reports")]
		[Description("View Reports - QScore Time Report Name.\r\nDefault: דוח ציונים לשאלה לפי תקופות")]
		public string ViewReportsQScoreTimeName
		{
			get { return mViewReportsQScoreTimeName;}
			set { mViewReportsQScoreTimeName = value;}
		}

		/// <summary>
		/// Backed by mViewReportsScoreReportsName. Its Description mentions a security log, but the
		/// property is listed with the report names under Reports.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Security Log Score Report Name.\r\nDefault: דוח ביצועים")]
		public string ViewReportsScoreReportsName
		{
			get { return mViewReportsScoreReportsName;}
			set { mViewReportsScoreReportsName = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Time Report Sub Header.\r\nDefault: כאן ניתן לצפות בציונים בתארוך לאחור בפילוחים שונים")]
		public string ViewReportsTimeScoresNameSubHeader
		{
			get { return mViewReportsTimeScoresNameSubHeader;}
			set { mViewReportsTimeScoresNameSubHeader = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Time Perf Report Sub Header.\r\nDefault: כאן ניתן לצפות ברמת ביצועים בתארוך לאחור בפילוחים שונים")]
		public string ViewReportsTimePerfNameSubHeader
		{
			get { return mViewReportsTimePerfNameSubHeader;}
			set { mViewReportsTimePerfNameSubHeader = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Time Score Report Sub Header.\r\nDefault: כאן ניתן לצפות בציונים לשאלה בתארוך לאחור בפילוחים שונים")]
		public string ViewReportsTimeQScoreNameSubHeader
		{
			get { return mViewReportsTimeQScoreNameSubHeader;}
			set { mViewReportsTimeQScoreNameSubHeader = value;}
		}

		/// <summary>
		/// Header of the time-scores report. Its field is declared among the grid column fields.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Time Report Header.\r\nDefault: דוח ציונים ע''פ תקופות")]
		public string ViewReportsTimeScoresNameHeader
		{
			get { return mViewReportsTimeScoresNameHeader;}
			set { mViewReportsTimeScoresNameHeader = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Performance Report Header.\r\nDefault: דוח רמת ביצועים")]
		public string ViewReportPerformanceHeader
		{
			get { return mViewReportPerformanceHeader;}
			set { mViewReportPerformanceHeader = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Performance Report Sub Header.\r\nDefault: כאן ניתן לראות את רמת הביצועים בחתכים השונים")]
		public string ViewReportPerformanceSubHeader
		{
			get { return mViewReportPerformanceSubHeader;}
			set { mViewReportPerformanceSubHeader = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Question Score Report Header.\r\nDefault: דוח ציונים לשאלה")]
		public string ViewQuestionScoreReportHeader
		{
			get { return mViewQuestionScoreReportHeader;}
			set { mViewQuestionScoreReportHeader = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Question Score Report Sub Header.\r\nDefault: כאן ניתן לראות את ציוני השאלות בחתכים השונים")]
		public string ViewQuestionScoreReportSubHeader
		{
			get { return mViewQuestionScoreReportSubHeader;}
			set { mViewQuestionScoreReportSubHeader = value;}
		}

		/// <summary>
		/// The gauge report has four texts: ViewGaugeReport (the name), this header, the sub-header
		/// and GaugeReportTitle. All are separate fields.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Gauge Report Header.\r\nDefault: דוח לוחות מחוונים")]
		public string ViewGaugeReportHeader
		{
			get { return mViewGaugeReportHeader;}
			set { mViewGaugeReportHeader = value;}
		}
		
		[Category("Reports")]
		[Description("View Reports - Gauge Report Sub Header.\r\nDefault: כאן ניתן למצוא לוחות מחוונים במאפייני החתך השונים")]
		public string ViewGaugeReportSubHeader
		{
			get { return mViewGaugeReportSubHeader;}
			set { mViewGaugeReportSubHeader = value;}
		}

		[Category("Reports")]
		[Description("Gauge Report - Gauge Report Title.\r\nDefault: דוח לוח מחוונים")]
		public string GaugeReportTitle
		{
			get { return mGaugeReportTitle;}
			set { mGaugeReportTitle = value;}
		}

		/// <summary>
		/// Backed by mVisitReportTitle under Visit Report, separate from the General
		/// ViewObservationByIDHeader.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit Report - Item Report Title.\r\nDefault: דוח ביקור")]
		public string VisitReportTitle
		{
			get { return mVisitReportTitle;}
			set { mVisitReportTitle = value;}
		}

		/// <summary>
		/// Item Report - Item Report Sub Title.
		/// </summary>
		[Category("Visit Report")]
		[Description("Visit Report - Item Report Sub Title.\r\nDefault: כאן ניתן למצוא את דו'ח הביקור עבור בקרה מספר. ")]
		public string VisitReportSubTitleFmt
		{
			// Returns the stored text unchanged. Nothing here checks its content, so any caller
			// that inserts values into it depends on the text supplied.
			get { return mVisitReportSubTitleFmt;}
			set { mVisitReportSubTitleFmt = value;}
		}

		/// <summary>
		/// Backed by mObservationReport_GetMainColumnTextStrFmt1stItem and keyed by the enum member
		/// with the same long name.
		/// </summary>
		[Category("Visit Report")]
		[Description("Item Result Table - The second inner table header.\r\nDefault: פרטי בקרה")]
		public string ObservationReport_GetMainColumnTextStrFmt1stItem
		{
			get { return mObservationReport_GetMainColumnTextStrFmt1stItem;}
			set { mObservationReport_GetMainColumnTextStrFmt1stItem = value;}
		}

		/// <summary>
		/// The four Scores Report texts are column headers and a legend name. GetString reaches
		/// three of them through their fields and the legend name through its property.
		/// </summary>
		[Category("Scores Report")]
		[Description("Item Report - Item # Column header.\r\nDefault: מס' בקרה")]
		public string ReportScores_LnkSubjectIDText
		{
			get { return mReportScores_LnkSubjectIDText;}
			set { mReportScores_LnkSubjectIDText = value;}
		}

		[Category("Scores Report")]
		[Description("Item Report - Item Date Column header.\r\nDefault: תאריך בקרה")]
		public string ReportScores_LnkSubmitDayText
		{
			get { return mReportScores_LnkSubmitDayText;}
			set { mReportScores_LnkSubmitDayText = value;}
		}

		[Category("Scores Report")]
		[Description("Item Report - Number of Items Column header.\r\nDefault: מס' בקרות")]
		public string ReportScores_LnkCountText
		{
			get { return mReportScores_LnkCountText;}
			set { mReportScores_LnkCountText = value;}
		}

		/// <summary>
		/// This getter returns mReportScoreChartLegendName. GetString calls this property for the
		/// ReportScoreChartLegendName key, so any logic added here also affects lookups by key.
		/// </summary>
		[Category("Scores Report")]
		[Description("Item Report - Item Name in the Chart Legend.\r\nDefault: בקרה")]
		public string ReportScoreChartLegendName
		{
			get { return mReportScoreChartLegendName;}
			set { mReportScoreChartLegendName = value;}
		}

		/// <summary>
		/// The location panel title and its three column texts are grouped under Visit Report and
		/// keyed by members with the ObservationReport_ prefix.
		/// </summary>
		[Category("Visit Report")]
		[Description("Item Result Table - The first table title (location details).\r\nDefault: פרטי נקודה")]
		public string ObservationReport_GetLocationPanelTitle
		{
			get { return mObservationReport_GetLocationPanelTitle;}
			set { mObservationReport_GetLocationPanelTitle = value;}
		}

		[Category("Visit Report")]
		[Description("Item Result Table - The date text.\r\nDefault: תאריך")]
		public string ObservationReport_LocationDataDateColumn
		{
			get { return mObservationReport_LocationDataDateColumn;}
			set { mObservationReport_LocationDataDateColumn = value;}
		}

		[Category("Visit Report")]
		[Description("Item Result Table - The entry time text.\r\nDefault: שעת כניסה")]
		public string ObservationReport_LocationDataEntryTime
		{
			get { return mObservationReport_LocationDataEntryTime;}
			set { mObservationReport_LocationDataEntryTime = value;}
		}

		[Category("Visit Report")]
		[Description("Item Result Table - The exit time text.\r\nDefault: שעת יציאה")]
		public string ObservationReport_LocationDataExitTime
		{
			get { return mObservationReport_LocationDataExitTime;}
			set { mObservationReport_LocationDataExitTime = value;}
		}

		/// <summary>
		/// The observation log's title, header and sub-header use the category Observation Log,
		/// while their fields and keys say SecurityLog.
		/// </summary>
		[Category("Observation Log")]
		[Description("View Observation Security Log - Window Title.\r\nDefault: אירועים אחרונים")]
		public string ViewObservationsSecurityLogTitle
		{
			get { return mViewObservationsSecurityLogTitle;}
			set { mViewObservationsSecurityLogTitle = value;}
		}

		[Category("Observation Log")]
		[Description("View Observation Security Log - Header text.\r\nDefault: אירועים אחרונים")]
		public string ViewObservationsSecurityLogHeader
		{
			get { return mViewObservationsSecurityLogHeader;}
			set { mViewObservationsSecurityLogHeader = value;}
		}

		[Category("Observation Log")]
		[Description("View Observation Security Log - Sub Header text.\r\nDefault: כאן ניתן למצוא את האירועים האחרונים לפי ימים. האירועים החדשים ביותר מופיעים ראשונים.ניתן ללחוץ על מזהה האירוע המתאים כדי לראות את דוח האירוע")]
		public string ViewObservationsSecurityLogSubHeader
		{
			get { return mViewObservationsSecurityLogSubHeader;}
			set { mViewObservationsSecurityLogSubHeader = value;}
		}

		/// <summary>
		/// The grid column headers from here to GridColumnsSubjectID form the Visit List category.
		/// Each maps to a same-named enum member.
		/// </summary>
		[Category("Visit List")]
		[Description("View Observation - Start Time header.\r\nDefault: תאריך")]
		public string GridColumnsStartTime
		{
			get { return mGridColumnsStartTime;}
			set { mGridColumnsStartTime = value;}
		}

		[Category("Visit List")]
		[Description("View Observation - Surveyor Column header.\r\nDefault: בקר")]
		public string GridColumnsSurveyorName
		{
			get { return mGridColumnsSurveyorName;}
			set { mGridColumnsSurveyorName = value;}
		}

		[Category("Visit List")]
		[Description("View Observation - Location Column header.\r\nDefault: מיקום בקרה")]
		public string GridColumnsLocationName
		{
			get { return mGridColumnsLocationName;}
			set { mGridColumnsLocationName = value;}
		}

		[Category("Visit List")]
		[Description("View Observation - Score Column header.\r\nDefault: ציון")]
		public string GridColumnsScore
		{
			get { return mGridColumnsScore;}
			set { mGridColumnsScore = value;}
		}

		[Category("Visit List")]
		[Description("View Observation - Link to View Item Column header.\r\nDefault דו''ח ביקור")]
		public string GridColumnsLinkToView
		{
			get { return mGridColumnsLinkToView;}
			set { mGridColumnsLinkToView = value;}
		}

		[Category("Visit List")]
		[Description("View Observation - SubjectID Item Column header.\r\nDefault מזהה")]
		public string GridColumnsSubjectID
		{
			get { return mGridColumnsSubjectID;}
			set { mGridColumnsSubjectID = value;}
		}

		/// <summary>
		/// Category "KPI", not "KPIs", so it is displayed apart from MenuKPI and KPICount.
		/// </summary>
		[Category("KPI")]
		[Description("KPI - Sub header.\r\nDefault כאן ניתן למצוא את לוח המחוונים לפי תקופות")]
		public string KPISubHeader
		{
			get { return mKPISubHeader;}
			set { mKPISubHeader = value;}
		}

		/// <summary>
		/// The Search Params Panel texts are selector captions. Each is stored and fetched
		/// independently.
		/// </summary>
		[Category("Search Params Panel")]
		[Description("Search Params Panel - Questions Selector Header.\r\nDefault ע''פ שאלות")]
		public string QuestionsSelectorTitle
		{
			get { return mQuestionsSelectorTitle;}
			set { mQuestionsSelectorTitle = value;}
		}

		[Category("Search Params Panel")]
		[Description("Search Params Panel - Time Selector Header.\r\nDefault תקופת תצוגה")]
		public string TimeSelectorTitle
		{
			get { return mTimeSelectorTitle;}
			set { mTimeSelectorTitle = value;}
		}

		[Category("Search Params Panel")]
		[Description("Search Params Panel - Viewed/Printed Selector Header.\r\nDefault סטטוס בקרות")]
		public string OtherParamsTitle
		{
			get { return mOtherParamsTitle;}
			set { mOtherParamsTitle = value;}
		}

		[Category("Search Params Panel")]
		[Description("Search Params Panel - Hierarchies Selector Header.\r\nDefault חתכים")]
		public string GroupFilterTitle
		{
			get { return mGroupFilterTitle;}
			set { mGroupFilterTitle = value;}
		}

		/// <summary>
		/// Backed by mCustomFieldsFilterTitle. Its key in GetString is
		/// eUserStrings.CustomFieldTitle, not a member with this property's name.
		/// </summary>
		[Category("Search Params Panel")]
		[Description("Custom Field Panel - Custom Fields Filter Header.\r\nDefault שדות")]
		public string CustomFieldsFilterTitle
		{
			get { return mCustomFieldsFilterTitle;}
			set { mCustomFieldsFilterTitle = value;}
		}

		/// <summary>
		/// Backed by mSubjectViewedSummary. The key is eUserStrings.SubjectViewedSummary, without
		/// the Title suffix this property carries.
		/// </summary>
		[Category("Visit List")]
		[Description("Subject Viewed Summary Title.\r\nDefault דוח צפייה")]
		public string SubjectViewedSummaryTitle
		{
			get { return mSubjectViewedSummary;}
			set { mSubjectViewedSummary = value;}
		}

		/// <summary>
		/// The three alert-log texts are the Alerts category. Title and header share a default, but
		/// the fields are separate.
		/// </summary>
		[Category("Alerts")]
		[Description("View Alert Log - Window Title.\r\nDefault: התראות אחרונות")]
		public string ViewAlertLogTitle
		{
			get { return mViewAlertLogTitle;}
			set { mViewAlertLogTitle = value;}
		}

		[Category("Alerts")]
		[Description("View Alert Log - Header Text.\r\nDefault: התראות אחרונות")]
		public string ViewAlertLogHeader
		{
			get { return mViewAlertLogHeader;}
			set { mViewAlertLogHeader = value;}
		}

		[Category("Alerts")]
		[Description("View Alert Log - Sub Header Title.\r\nDefault: כאן ניתן למצוא את ההתראות האחרונות לפי ימים. ההתראות החדשות ביותר מופיעות ראשונות.")]
		public string ViewAlertLogSubHeader
		{
			get { return mViewAlertLogSubHeader;}
			set { mViewAlertLogSubHeader = value;}
		}

		/// <summary>
		/// Name of the distribution report in the Reports list. ReportDistributionTitle below is a
		/// separate field in its own ReportDistribution category.
		/// </summary>
		[Category("Reports")]
		[Description("View Reports - Distibution Report Name.\r\nDefault: דוח התפלגויות")]
		public string ViewReportDistribution
		{
			get { return mViewReportDistribution;}
			set { mViewReportDistribution = value;}
		}

		[Category("Reports")]
		[Description("View Reports - Gauge Report Name.\r\nDefault: דוח לוח מחוונים")]
		public string ViewGaugeReport
		{
			get { return mViewGaugeReport;}
			set { mViewGaugeReport = value;}
		}

		/// <summary>
		/// Its Description starts with "View Reports" like the property above, but the category is
		/// ReportDistribution and the field is mReportDistributionTitle.
		/// </summary>
		[Category("ReportDistribution")]
		[Description("View Reports - Distibution Report Name.\r\nDefault: דוח התפלגות שאלות")]
		public string ReportDistributionTitle
		{
			get { return mReportDistributionTitle;}
			set { mReportDistributionTitle = value;}
		}

		/// <summary>
		/// The only property in the ObservationsByDayGraph category. It is keyed by
		/// eUserStrings.ObservationsByDayGraph_Observations.
		/// </summary>
		[Category("ObservationsByDayGraph")]
		[Description("ObservationsByDayGraph - Chart Subject  .\r\nDefault: בקרות")]
		public string ObservationsByDayGraph_Observations
		{
			get { return mObservationsByDayGraph_Observations;}
			set { mObservationsByDayGraph_Observations = value;}
		}

		/// <summary>
		/// Keys for GetString, nested in UINames and so referred to elsewhere as
		/// UINames.eUserStrings. Members take implicit consecutive values from zero, so inserting
		/// one in the middle renumbers every member after it.
		/// </summary>
		public enum eUserStrings
		{
			/// <summary>
			/// Value 0. As a worked example of the numbering, MenuSearchObservations is 1, MenuKPI
			/// is 2, MenuReports is 3 and KPICount is 4.
			/// </summary>
			MenuObservationsByDay,
			MenuSearchObservations,
			MenuKPI,
			MenuReports,

			KPICount,

			ViewObservationsHighLowTitle,
			ViewObservationsHighLowHeader,
			ViewObservationsHighLowSubHeader,
			ViewObservationsHighLowChartDescriptionHigh,
			ViewObservationsHighLowChartDescriptionLow,

			SearchObservationHeader,
			SearchObservationSubHeader,

			ObsListCountHeadr,
			ObsListNoDataMsg,

			ViewReportsHeader,
			ViewReportsSubHeader,
			ViewReportsPerformanceReportName,
			ViewReportsCategoryScoreReportName,
			ViewReportsStoreReportName,
			ViewReportsConcentrateReportName,
			ViewReportsVisitationReportName,
			ViewReportsAllReportsName,
			ViewReportsTimeScoresName,
			ViewReportsScoreReportsName,
			ViewReportsTimeScoresNameSubHeader,
			ViewReportPerformanceHeader,
			ViewReportPerformanceSubHeader,

			ViewQuestionScoreReportHeader,
			ViewQuestionScoreReportSubHeader,
			ViewQuestionScoreReportName,

			VisitReportTitle,
			VisitReportSubTitleFmt,
			ObservationReport_GetMainColumnTextStrFmt1stItem,
			ReportScores_LnkSubjectIDText,
			ReportScores_LnkSubmitDayText,
			ReportScores_LnkCountText,
			ReportScoreChartLegendName,

			ObservationReport_GetLocationPanelTitle,
			ObservationReport_LocationDataDateColumn,
			ObservationReport_LocationDataEntryTime,
			ObservationReport_LocationDataExitTime,

			ViewObservationsSecurityLogTitle,
			ViewObservationsSecurityLogHeader,
			ViewObservationsSecurityLogSubHeader,

			GridColumnsStartTime,
			GridColumnsSurveyorName,
			GridColumnsLocationName,
			GridColumnsScore,
			GridColumnsLinkToView,
			GridColumnsSubjectID,
			ViewReportsTimeScoresNameHeader,
			KPISubHeader,

			QuestionsSelectorTitle,
			TimeSelectorTitle,
			OtherParamsTitle,
			GroupFilterTitle,
			/// <summary>
			/// Maps to mCustomFieldsFilterTitle and the CustomFieldsFilterTitle property. This
			/// key's name is the only link GetString offers to that text.
			/// </summary>
			CustomFieldTitle,
			/// <summary>
			/// Maps to mSubjectViewedSummary, which the SubjectViewedSummaryTitle property also
			/// reads and writes.
			/// </summary>
			SubjectViewedSummary,

			ViewAlertLogTitle,
			ViewAlertLogHeader,
			ViewAlertLogSubHeader,

			ViewReportDistribution,
			ReportDistributionTitle,

			ObservationsByDayGraph_Observations,

			PleaseEnterObservationIdPopUp,

			ViewGaugeReport,
			ViewGaugeReportHeader,
			ViewGaugeReportSubHeader,
			GaugeReportTitle,

			HeaderGeneralCrossSection,
			EntireProject,
			ShowEntireProject,

			RootScore,
			ReportScoreGeneralName,
			ViewReportScoresHeader,
			ViewReportScoresSubHeader,

			ViewReportIrregularHeader,
			ViewReportIrregularSubHeader,
			ViewReportAllQuestionsHeader,
			ViewReportAllQuestionsSubHeader,
			ViewReportIrregularName,
			ViewReportAllQuestionsName,
			ViewReportIrregular,
			ViewReportAllQuestions,

			CtrlObservationReport_MainScoreTop,

			VisitReportWeightTable_RootScoreHeader,
			VisitReportWeightTable_CategoryHeader,
			VisitReportWeightTable_PercentHeader,
			VisitReportWeightTable_WeightsHeader,

			/// <summary>
			/// Selects mVisitReportScoreBarChartTitle_1stItem, the same text as the
			/// VisitReportScoreBarChartTitle_SubHeader property. The next member matches the
			/// _Header property.
			/// </summary>
			VisitReportScoreBarChartTitle_1stItem,
			VisitReportScoreBarChartTitle_2ndItem,
			VisitReportSubScoreBarChartTitle,

			PerfomanceGoToDistribReport,
			PerfomanceGoToGoodAnswerObswervations,
			PerfomanceGoToBadAnswerObswervations,

			NewHeaderChangeProjectText,
			NewHeaderObservationIDText,

			DistribOtherAnswers,

			ViewObservationByIDHeader,
			SearchObservationResultsHeader,

			ViewReportsPerfTimeName,
			ViewReportsTimePerfNameHeader,
			ViewReportsTimePerfNameSubHeader,

			Category,
			LocationIDHeader,
			IsNumHeader,

			ViewReportsQScoreTimeName,
			ViewReportsTimeQScoreNameHeader,
			/// <summary>
			/// Last member. A value added after it takes the next number without shifting the
			/// earlier ones.
			/// </summary>
			ViewReportsTimeQScoreNameSubHeader

		}

		/// <summary>
		/// Returns the text stored for inString by switching to the matching field. For example,
		/// after MenuKPI is set to "X", GetString(eUserStrings.MenuKPI) returns "X", and before any
		/// assignment it returns null.
		/// </summary>
		public string GetString(eUserStrings inString)
		{
			// Starting at null makes an unmatched key return null. A value cast from an integer
			// outside the enum, such as (eUserStrings)999, matches no case and also returns null.
			string result=null;

			// The case order here does not follow the enum order. Each case only copies one field
			// into result, so the order does not change any outcome.
			switch (inString)
			{
				case eUserStrings.MenuKPI:
					result=mMenuKPI;
					break;
				case eUserStrings.MenuReports:
					result=mMenuReports;
					break;
				case eUserStrings.MenuObservationsByDay:
					result=mMenuObservationsByDay;
					break;
				case eUserStrings.MenuSearchObservations:
					result=mMenuSearchObservations;
					break;
				case eUserStrings.KPICount:
					result=mKPICount;
					break;
				case eUserStrings.ViewObservationsHighLowTitle:
					result=mViewObservationsHighLowTitle;
					break;
				case eUserStrings.ViewObservationsHighLowHeader:
					result=mViewObservationsHighLowHeader;
					break;
				case eUserStrings.ViewObservationsHighLowSubHeader:
					result=mViewObservationsHighLowSubHeader;
					break;
				case eUserStrings.ViewObservationsHighLowChartDescriptionHigh:
					result=mViewObservationsHighLowChartDescriptionHigh;
					break;
				case eUserStrings.ViewObservationsHighLowChartDescriptionLow:
					result=mViewObservationsHighLowChartDescriptionLow;
					break;
				case eUserStrings.SearchObservationHeader:
					result=mSearchObservationHeader;
					break;
				case eUserStrings.SearchObservationSubHeader:
					result=mSearchObservationSubHeader;
					break;
				case eUserStrings.ObsListCountHeadr:
					result=mObsListCountHeadr;
					break;
				case eUserStrings.ObsListNoDataMsg:
					result=mObsListNoDataMsg;
					break;
				case eUserStrings.ViewReportsHeader:
					result=mViewReportsHeader;
					break;
				case eUserStrings.ViewReportsSubHeader:
					result=mViewReportsSubHeader;
					break;
				case eUserStrings.ViewReportsPerformanceReportName:
					result=mViewReportsPerformanceReportName;
					break;
				case eUserStrings.ViewReportsCategoryScoreReportName:
					result=mViewReportsCategoryScoreReportName;
					break;
				case eUserStrings.ViewReportsStoreReportName:
					result=mViewReportsStoreReportName;
					break;
				case eUserStrings.ViewReportsConcentrateReportName:
					result=mViewReportsConcentrateReportName;
					break;
				case eUserStrings.ViewReportsVisitationReportName:
					result=mViewReportsVisitationReportName;
					break;
				case eUserStrings.ViewReportsAllReportsName:
					result=mViewReportsAllReportsName;
					break;
				case eUserStrings.ViewReportsTimeScoresName:
					result=mViewReportsTimeScoresName;
					break;
				case eUserStrings.ViewReportsScoreReportsName:
					result=mViewReportsScoreReportsName;
					break;
				case eUserStrings.ViewReportsTimeScoresNameHeader:
					result=mViewReportsTimeScoresNameHeader;
					break;
				case eUserStrings.ViewReportsTimeScoresNameSubHeader:
					result=mViewReportsTimeScoresNameSubHeader;
					break;
				case eUserStrings.ViewReportPerformanceHeader:
					result=mViewReportPerformanceHeader;
					break;
				case eUserStrings.ViewReportPerformanceSubHeader:
					result=mViewReportPerformanceSubHeader;
					break;
				case eUserStrings.VisitReportTitle:
					result=mVisitReportTitle;
					break;
				case eUserStrings.VisitReportSubTitleFmt:
					result=mVisitReportSubTitleFmt;
					break;
				case eUserStrings.ObservationReport_GetMainColumnTextStrFmt1stItem:
					result=mObservationReport_GetMainColumnTextStrFmt1stItem;
					break;
				case eUserStrings.ReportScores_LnkSubjectIDText:
					result=mReportScores_LnkSubjectIDText;
					break;
				case eUserStrings.ReportScores_LnkSubmitDayText:
					result=mReportScores_LnkSubmitDayText;
					break;
				case eUserStrings.ReportScores_LnkCountText:
					result=mReportScores_LnkCountText;
					break;
				case eUserStrings.ReportScoreChartLegendName:
					// Goes through the ReportScoreChartLegendName property rather than the field.
					// That getter returns mReportScoreChartLegendName, so the result is the same
					// as for the other cases.
					result=ReportScoreChartLegendName;
					break;

				case eUserStrings.ObservationReport_GetLocationPanelTitle:
					result=mObservationReport_GetLocationPanelTitle;
					break;
				case eUserStrings.ObservationReport_LocationDataDateColumn:
					result=mObservationReport_LocationDataDateColumn;
					break;
				case eUserStrings.ObservationReport_LocationDataEntryTime:
					result=mObservationReport_LocationDataEntryTime;
					break;
				case eUserStrings.ObservationReport_LocationDataExitTime:
					result=mObservationReport_LocationDataExitTime;
					break;
				case eUserStrings.ViewObservationsSecurityLogTitle:
					result=mViewObservationsSecurityLogTitle;
					break;
				case eUserStrings.ViewObservationsSecurityLogHeader:
					result=mViewObservationsSecurityLogHeader;
					break;
				case eUserStrings.ViewObservationsSecurityLogSubHeader:
					result=mViewObservationsSecurityLogSubHeader;
					break;
				case eUserStrings.GridColumnsStartTime:
					result=mGridColumnsStartTime;
					break;
				case eUserStrings.GridColumnsSurveyorName:
					result=mGridColumnsSurveyorName;
					break;
				case eUserStrings.GridColumnsLocationName:
					result=mGridColumnsLocationName;
					break;
				case eUserStrings.GridColumnsScore:
					result=mGridColumnsScore;
					break;
				case eUserStrings.GridColumnsLinkToView:
					result=mGridColumnsLinkToView;
					break;
				case eUserStrings.GridColumnsSubjectID:
					result=mGridColumnsSubjectID;
					break;
				case eUserStrings.KPISubHeader:
					result=mKPISubHeader;
					break;
				case eUserStrings.QuestionsSelectorTitle:
					result=mQuestionsSelectorTitle;
					break;
				case eUserStrings.TimeSelectorTitle:
					result=mTimeSelectorTitle;
					break;
				case eUserStrings.OtherParamsTitle:
					result=mOtherParamsTitle;
					break;
				case eUserStrings.GroupFilterTitle:
					result=mGroupFilterTitle;
					break;
				// The key CustomFieldTitle selects mCustomFieldsFilterTitle. This is where the
				// mismatched names are joined.
				case eUserStrings.CustomFieldTitle:
					result=mCustomFieldsFilterTitle;
					break;
				// The key SubjectViewedSummary selects the field behind the
				// SubjectViewedSummaryTitle property.
				case eUserStrings.SubjectViewedSummary:
					result=mSubjectViewedSummary;
					break;
				case eUserStrings.ViewAlertLogTitle:
					result=mViewAlertLogTitle;
					break;
				case eUserStrings.ViewAlertLogHeader:
					result=mViewAlertLogHeader;
					break;
				case eUserStrings.ViewAlertLogSubHeader:
					result=mViewAlertLogSubHeader;
					break;
				case eUserStrings.ViewReportDistribution:
					result=mViewReportDistribution;
					break;
				case eUserStrings.ReportDistributionTitle:
					result=mReportDistributionTitle;
					break;
				case eUserStrings.ObservationsByDayGraph_Observations:
					result=mObservationsByDayGraph_Observations;
					break;
				case eUserStrings.PleaseEnterObservationIdPopUp:
					result=mPleaseEnterObservationIdPopUp;
					break;
				case eUserStrings.ViewGaugeReport:
					result=mViewGaugeReport;
					break;
				case eUserStrings.ViewGaugeReportHeader:
					result=mViewGaugeReportHeader;
					break;
				case eUserStrings.ViewGaugeReportSubHeader:
					result=mViewGaugeReportSubHeader;
					break;
				case eUserStrings.GaugeReportTitle:
					result=mGaugeReportTitle;
					break;
				case eUserStrings.ViewQuestionScoreReportName:
					result=mViewQuestionScoreReportName;
					break;
				case eUserStrings.ViewQuestionScoreReportHeader:
					result=mViewQuestionScoreReportHeader;
					break;
				case eUserStrings.ViewQuestionScoreReportSubHeader:
					result=mViewQuestionScoreReportSubHeader;
					break;
				case eUserStrings.HeaderGeneralCrossSection:
					result=mHeaderGeneralCrossSection;
					break;
				case eUserStrings.EntireProject:
					result=mEntireProject;
					break;
				case eUserStrings.ShowEntireProject:
					result=mShowEntireProject;
					break;
				case eUserStrings.RootScore:
					result=mRootScore;
					break;
				case eUserStrings.ReportScoreGeneralName:
					result=mReportScoreGeneralName;
					break;
				case eUserStrings.ViewReportScoresHeader:
					result=mViewReportScoresHeader;
					break;
				case eUserStrings.ViewReportScoresSubHeader:
					result=mViewReportScoresSubHeader;
					break;
				case eUserStrings.ViewReportIrregularHeader:
					result=mViewReportIrregularHeader;
					break;
				case eUserStrings.ViewReportIrregularSubHeader:
					result=mViewReportIrregularSubHeader;
					break;
				case eUserStrings.ViewReportAllQuestionsHeader:
					result=mViewReportAllQuestionsHeader;
					break;
				case eUserStrings.ViewReportAllQuestionsSubHeader:
					result=mViewReportAllQuestionsSubHeader;
					break;
				case eUserStrings.ViewReportIrregularName:
					result=mViewReportIrregularName;
					break;
				case eUserStrings.ViewReportAllQuestionsName:
					result=mViewReportAllQuestionsName;
					break;
				case eUserStrings.ViewReportIrregular:
					result=mViewReportIrregular;
					break;
				case eUserStrings.ViewReportAllQuestions:
					result=mViewReportAllQuestions;
					break;
				case eUserStrings.CtrlObservationReport_MainScoreTop:
					result=mCtrlObservationReport_MainScoreTop;
					break;
				case eUserStrings.VisitReportWeightTable_RootScoreHeader:
					result=mVisitReportWeightTable_RootScoreHeader;
					break;
				case eUserStrings.VisitReportWeightTable_CategoryHeader:
					result=mVisitReportWeightTable_CategoryHeader;
					break;
				case eUserStrings.VisitReportWeightTable_PercentHeader:
					result=mVisitReportWeightTable_PercentHeader;
					break;
				case eUserStrings.VisitReportWeightTable_WeightsHeader:
					result=mVisitReportWeightTable_WeightsHeader;
					break;
				// The 1stItem key returns the text set through
				// VisitReportScoreBarChartTitle_SubHeader, and the 2ndItem key below returns the
				// one set through VisitReportScoreBarChartTitle_Header.
				case eUserStrings.VisitReportScoreBarChartTitle_1stItem:
					result=mVisitReportScoreBarChartTitle_1stItem;
					break;
				case eUserStrings.VisitReportScoreBarChartTitle_2ndItem:
					result=mVisitReportScoreBarChartTitle_2ndItem;
					break;
				case eUserStrings.VisitReportSubScoreBarChartTitle:
					result=mVisitReportSubScoreBarChartTitle;
					break;
				case eUserStrings.PerfomanceGoToDistribReport:
					result=mPerfomanceGoToDistribReport;
					break;
				case eUserStrings.PerfomanceGoToGoodAnswerObswervations:
					result=mPerfomanceGoToGoodAnswerObswervations;
					break;
				case eUserStrings.PerfomanceGoToBadAnswerObswervations:
					result=mPerfomanceGoToBadAnswerObswervations;
					break;
				case eUserStrings.NewHeaderChangeProjectText:
					result=mNewHeaderChangeProjectText;
					break;
				case eUserStrings.NewHeaderObservationIDText:
					result=mNewHeaderObservationIDText;
					break;
				case eUserStrings.DistribOtherAnswers:
					result=mDistribOtherAnswers;
					break;
				case eUserStrings.ViewObservationByIDHeader:
					result=mViewObservationByIDHeader;
					break;
				case eUserStrings.SearchObservationResultsHeader:
					result=mSearchObservationResultsHeader;
					break;
				case eUserStrings.ViewReportsPerfTimeName:
					result=mViewReportsPerfTimeName;
					break;
				case eUserStrings.ViewReportsTimePerfNameHeader:
					result=mViewReportsTimePerfNameHeader;
					break;
				case eUserStrings.ViewReportsTimePerfNameSubHeader:
					result=mViewReportsTimePerfNameSubHeader;
					break;
				case eUserStrings.Category:
					result=mCategory;
					break;

				case eUserStrings.LocationIDHeader:
					result=mLocationIDHeader;
					break;
				case eUserStrings.IsNumHeader:
					result=mIsNumHeader;
					break;
				case eUserStrings.ViewReportsQScoreTimeName:
					result=mViewReportsQScoreTimeName;
					break;
				case eUserStrings.ViewReportsTimeQScoreNameHeader:
					result=mViewReportsTimeQScoreNameHeader;
					break;
				case eUserStrings.ViewReportsTimeQScoreNameSubHeader:
					result=mViewReportsTimeQScoreNameSubHeader;
					break;
			}

			// The result may be null, either because the text was never set or because the key
			// matched no case. Callers that need the default wording must supply it themselves.
			return result;
		}

		/// <summary>
		/// Hidden from property displays by Browsable(false), so it is not shown as an editable
		/// entry next to the texts.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				// True only while every field in this chain is null. A fresh instance gives true,
				// and setting RootScore to an empty string gives false, because the test is
				// against null and not against empty text.
				return
					mMenuObservationsByDay==null &&
					mMenuSearchObservations==null &&

					mKPICount==null &&

					mViewObservationsHighLowTitle==null &&
					mViewObservationsHighLowHeader==null &&
					mViewObservationsHighLowSubHeader==null &&
					mViewObservationsHighLowChartDescriptionHigh==null &&
					mViewObservationsHighLowChartDescriptionLow==null &&

					mSearchObservationHeader==null &&
					mSearchObservationSubHeader==null &&

					mObsListCountHeadr==null &&
					mObsListNoDataMsg==null &&

					mViewReportsHeader==null &&
					mViewReportsSubHeader==null &&
					mViewReportsPerformanceReportName==null &&
					mViewReportsCategoryScoreReportName==null &&
					mViewReportsStoreReportName==null &&
					mViewReportsConcentrateReportName==null &&
					mViewReportsVisitationReportName==null &&
					mViewReportsAllReportsName==null &&
					mViewReportsTimeScoresName==null &&
					mViewReportsScoreReportsName==null &&
					mViewReportsTimeScoresNameSubHeader==null &&
					mViewReportPerformanceHeader==null &&
					mViewReportPerformanceSubHeader==null &&

					mVisitReportTitle==null &&
					mVisitReportSubTitleFmt==null &&
					mObservationReport_GetMainColumnTextStrFmt1stItem==null &&
					mReportScores_LnkSubjectIDText==null &&
					mReportScores_LnkSubmitDayText==null &&
					mReportScores_LnkCountText==null &&
					mReportScoreChartLegendName==null &&

					mObservationReport_GetLocationPanelTitle==null &&
					mObservationReport_LocationDataDateColumn==null &&
					mObservationReport_LocationDataEntryTime==null &&
					mObservationReport_LocationDataExitTime==null &&

					mViewObservationsSecurityLogTitle==null &&
					mViewObservationsSecurityLogHeader==null &&
					mViewObservationsSecurityLogSubHeader==null &&

					mGridColumnsStartTime==null &&
					mGridColumnsSurveyorName==null &&
					mGridColumnsLocationName==null &&
					mGridColumnsScore==null &&
					mGridColumnsLinkToView==null &&
					mGridColumnsSubjectID==null &&
					mViewReportsTimeScoresNameHeader==null &&
					mKPISubHeader==null &&

					mQuestionsSelectorTitle==null &&
					mTimeSelectorTitle==null &&
					mOtherParamsTitle==null &&
					mGroupFilterTitle==null &&
					mCustomFieldsFilterTitle==null &&
					mSubjectViewedSummary==null &&

					mViewAlertLogTitle==null &&
					mViewAlertLogHeader==null &&
					mViewAlertLogSubHeader==null &&

					mViewReportDistribution==null &&
					mReportDistributionTitle==null &&

					mObservationsByDayGraph_Observations==null &&

					mPleaseEnterObservationIdPopUp==null &&
					
					mViewGaugeReport==null &&
					mViewGaugeReportHeader==null &&
					mViewGaugeReportSubHeader==null &&
					mGaugeReportTitle==null &&
					
					mViewQuestionScoreReportName==null &&
					mViewQuestionScoreReportHeader==null &&
					mViewQuestionScoreReportSubHeader==null &&
					
					mHeaderGeneralCrossSection==null&&
					mEntireProject==null &&
					mShowEntireProject==null &&
					
					mRootScore==null &&
					mReportScoreGeneralName==null &&
					mViewReportScoresHeader==null &&
					mViewReportScoresSubHeader==null &&
					
					mViewReportIrregularHeader==null &&
					mViewReportIrregularSubHeader==null &&
					mViewReportAllQuestionsHeader==null &&
					mViewReportAllQuestionsSubHeader==null &&
					mViewReportIrregularName==null &&
					mViewReportAllQuestionsName==null &&
					mViewReportIrregular==null &&
					mViewReportAllQuestions==null &&
					
					mCtrlObservationReport_MainScoreTop==null &&
					
					mVisitReportWeightTable_RootScoreHeader==null &&
					mVisitReportWeightTable_CategoryHeader==null &&
					mVisitReportWeightTable_PercentHeader==null &&
					mVisitReportWeightTable_WeightsHeader==null &&

					mVisitReportScoreBarChartTitle_1stItem==null &&
					mVisitReportScoreBarChartTitle_2ndItem==null &&
					mVisitReportSubScoreBarChartTitle==null &&

					mPerfomanceGoToDistribReport==null &&
					mPerfomanceGoToGoodAnswerObswervations==null &&
					mPerfomanceGoToBadAnswerObswervations==null &&

					mNewHeaderChangeProjectText==null &&
					mNewHeaderObservationIDText==null &&

					mDistribOtherAnswers==null &&

					mViewObservationByIDHeader==null &&
					mSearchObservationResultsHeader==null &&

					mViewReportsPerfTimeName==null &&
					mViewReportsTimePerfNameHeader==null &&
					mViewReportsTimePerfNameSubHeader==null &&

					mLocationIDHeader==null &&
					mIsNumHeader==null &&
					mCategory==null &&

					mViewReportsQScoreTimeName==null &&
					mViewReportsTimeQScoreNameHeader==null &&
					mViewReportsTimeQScoreNameSubHeader==null 
					;


			}
		}
	}
}

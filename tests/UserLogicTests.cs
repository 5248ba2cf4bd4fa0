/*
 * Tests the survey logic runtime in UserLogicImpl and the DVar value type. Script registers its
 * handlers in AddHandlers, and after Init they answer the runtime's calls. RealProxy classes give
 * the survey interface: they answer only the method names they expect and fail every other call.
 * Most tests trace a single value rule: promotion, text conversion, valueless results, or a
 * runtime default for a missing handler. The last test compiles rule code at run time to show DVar
 * works through the rule interfaces.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using EVVAVEL.RuleLogic.Interfaces;
using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;
using Xunit;

namespace SurveyToGo.Tests
{
	public class UserLogicTests
	{
		/// <summary>A survey script as the logic creator generates it: handlers registered in AddHandlers.</summary>
		class Script : UserLogicImpl
		{
			/// <summary>
			/// Handlers append to Log, so tests can see which ran and in what order.
			/// </summary>
			public string Log = string.Empty;

			protected override bool AddHandlers()
			{
				// The iteration handlers are registered for chapter 3 only; chapter 4 has none and
				// shows the defaults.
				AddHandler(eChapterHandlerType.echtStartIteration, 3, (ActionHandler)(() => Log += "start;"), null, null);
				AddHandler(eChapterHandlerType.echtEndIteration, 3, (ActionHandler)(() => Log += "end;"), null, null);
				AddHandler(eChapterHandlerType.echtBreakIteration, 3, (IterationBreakHandler)(() => true), null, null);
				AddHandler(eChapterHandlerType.echtEnterIteration, 3, (IterationEnterHandler)(() => false), null, null);
				// Bucket 7 always gives 42 and lists question indices 1 and 2 as its dependencies.
				AddHandler(eSnippetType.estBucket, 7, (BucketCalcHandler)(() => 42), new int[] { 1, 2 }, null);
				AddHandler(eSnippetType.estTextReplacement, "name", (TextReplacementHandler)(i => "iter" + i), null, null);
				// The list source key is the text "5" but is asked for by the number 5; Colours is
				// its listed name.
				AddHandler(eSnippetType.estListSource, "5", (ListSourceHandler)(l => { l.Add("Red", "1"); l.Add("Blue", "2"); }), null, null, "Colours");
				// The handler returns the opposite of run: a check (run false) gives true and logs
				// nothing, while doing the action logs it.
				AddHandler(eSnippetType.estCustomAction, "9", (CustomActionHandler)(run => { if (run) Log += "action;"; return !run; }), null, null, "Act");
				// Question 1's entrance rule is false, question 2's throws, and question 3 has no
				// rule; each case gives a different result below.
				AddHandler(eQuestionHandlerType.eqhtEntranceRule, 1, (QuestionEnterEvalHandler)(() => false), null, null);
				AddHandler(eQuestionHandlerType.eqhtEntranceRule, 2, (QuestionEnterEvalHandler)(() => { throw new InvalidOperationException("bad rule"); }), null, null);
				AddHandler(eQuestionHandlerType.eqhtValidationRule, 1, (QuestionValidateEvalHandler2)((out int id, out string msg) => { id = 4; msg = "too young"; return false; }), null, null);
				AddHandler(eQuestionHandlerType.eqhtExpression, 1, (QuestionExpressionEvalHandler)(() => { throw new FormatException(); }), null, null);
				// Question 4 jumps to index 8, with 8 as its only option.
				AddJumpHandler(4, (QuestionJumpEvalHandler)((out int idx) => { idx = 8; return eJumpQuestionResult.ejqrIndex; }), null, null, new int[] { 8 }, null, null, eULSkipBehavior.ecsbDefault);
				return true;
			}

			public void AddGenericJump()
			{
				// Added after Init, so the test can compare the jump of question 4 before and
				// after this rule exists.
				AddJumpHandler(-1977, (QuestionJumpEvalHandler)((out int idx) => { idx = 5; return eJumpQuestionResult.ejqrIndex; }), null, null, null, null, null, eULSkipBehavior.ecsbDefault);
			}
		}

		static Script NewScript(IUserLogicSurveyInterface inSurvey = null)
		{
			Script s = new Script();
			s.Init(inSurvey);
			return s;
		}

		/// <summary>Answers GetBaseSubjectRow with the given row; any other call of the survey fails.</summary>
		class SurveyStandIn : RealProxy
		{
			readonly DataRow mRow;
			public SurveyStandIn(DataRow inRow) : base(typeof(IUserLogicSurveyInterface)) { mRow = inRow; }
			/// <summary>
			/// Every call on the transparent proxy arrives here as a message. Any method except
			/// GetBaseSubjectRow returns a message carrying NotSupportedException, which the proxy
			/// throws to the caller.
			/// </summary>
			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				if (call.MethodName != "GetBaseSubjectRow")
					return new ReturnMessage(new NotSupportedException(call.MethodName), call);
				return new ReturnMessage(mRow, null, 0, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void ArithmeticPromotesToTheWiderType()
		{
			// int + decimal gives a Deci result of 4.5. 7 / 2 between ints truncates to 3. The
			// numeric text "5" plus 3 adds to 8, but "a" plus 3 joins as text into "a3".
			DVar sum = (DVar)3 + (DVar)1.5m;
			Assert.Equal(DVar.eVT.Deci, sum.Type);
			Assert.Equal(4.5m, (decimal)sum);
			Assert.Equal(3, (int)((DVar)7 / (DVar)2));
			Assert.Equal(8, (int)((DVar)"5" + (DVar)3));
			Assert.Equal("a3", (string)((DVar)"a" + (DVar)3));
		}

		[Fact]
		public void ArithmeticOnRefusedOrEmptyOperands()
		{
			// A date plus an int gives a DVar with no value rather than throwing; a valueless DVar
			// plus null gives null; dividing by zero throws.
			DVar dateAndInt = (DVar)new DateTime(2024, 1, 1) + (DVar)1;
			Assert.False(dateAndInt.HasValue);
			Assert.Null(DVar.Create() + (DVar)null);
			Assert.Throws<DivideByZeroException>(() => (DVar)1 / (DVar)0);
		}

		[Fact]
		public void ComparisonConvertsNumericTextAndRefusesMismatches()
		{
			Assert.True((DVar)"5" == (DVar)5);
			// "10" > 9 compares as numbers; compared as text, "10" would sort before "9".
			Assert.True((DVar)"10" > (DVar)9);
			Assert.True((DVar)2 < (DVar)2.5m);
			DVar date = new DateTime(2024, 1, 1);
			// A date and an int are never equal, so == is false and != is true.
			Assert.False(date == (DVar)1);
			Assert.True(date != (DVar)1);
			Assert.True(DVar.Create() == null);
		}

		[Fact]
		public void ConversionsFollowTheValueRules()
		{
			// Text is trimmed before parsing, decimals truncate (2.9 gives 2), " TRUE " reads as
			// true and any nonzero number such as -5 is true. A long is not a supported kind, so
			// it gives type None.
			Assert.Equal(12, (int)(DVar)" 12 ");
			Assert.Equal(2, (int)(DVar)2.9m);
			Assert.True((bool)(DVar)" TRUE ");
			Assert.True((bool)(DVar)(-5));
			Assert.Throws<InvalidCastException>(() => (int)(DVar)"abc");
			Assert.Throws<InvalidCastException>(() => (int)(DVar)new DateTime(2024, 1, 1));
			Assert.Equal(DVar.eVT.None, DVar.Create((object)5L).Type);
		}

		[Fact]
		public void XmlRoundTripKeepsTypeAndValue()
		{
			XmlDocument doc = new XmlDocument();
			// ToXmlElement writes the type and the value, and FromXmlElement restores both.
			DVar dec = DVar.FromXmlElement(DVar.ToXmlElement("v", doc, 1234.5m));
			Assert.Equal(DVar.eVT.Deci, dec.Type);
			Assert.Equal(1234.5m, (decimal)dec);
			DateTime when = new DateTime(2023, 5, 6, 7, 8, 9);
			Assert.Equal(when, (DateTime)DVar.FromXmlElement(DVar.ToXmlElement("d", doc, when)));

			XmlElement bad = doc.CreateElement("x");
			bad.InnerXml = "<DVarType>Int</DVarType><DVarValue>twelve</DVarValue>";
			// A value that cannot be parsed as its declared type gives a DVar with no value, not
			// an exception.
			Assert.False(DVar.FromXmlElement(bad).HasValue);
		}

		[Fact]
		public void DateHelpersWorkOnDatesAndDateText()
		{
			DVar feb = new DateTime(2024, 2, 15, 10, 30, 0);
			// 2024 is a leap year, so February ends on the 29th. DayInWeek counts from Sunday as
			// 1: 18 Feb 2024 is a Sunday (1), and 15 Feb is a Thursday (5).
			Assert.Equal(new DateTime(2024, 2, 29), (DateTime)feb.LastDayOfMonth);
			Assert.Equal(5, (int)feb.DayInWeek);
			Assert.Equal(1, (int)((DVar)new DateTime(2024, 2, 18)).DayInWeek);
			Assert.False(((DVar)"no date").Year.HasValue);
		}

		[Fact]
		public void ValueListMatchingUsesWholeTokens()
		{
			Script s = NewScript();
			// The list splits on commas and semicolons and trims spaces, so 2 matches the token
			// "2", but 21 is not a whole token and fails. An empty list matches by default;
			// passing false makes it match nothing.
			Assert.True(s.IsMatch("1, 2;12", 2));
			Assert.False(s.IsMatch("1, 2;12", 21));
			Assert.True(s.IsMatch("", 7));
			Assert.False(s.IsMatch("", 7, false));
			// InArray turns the text "5" into a number before comparing.
			Assert.True(s.InArray((DVar)"5", 1, 5));
			Assert.False(s.InArray((DVar)6, 1, 5));
		}

		[Fact]
		public void IterationHandlersRunFromTheirOwnTables()
		{
			Script s = NewScript();
			string err;
			s.IterationStartScript(3, out err);
			s.IterationEndScript(3, out err);
			Assert.Equal("start;end;", s.Log);
			// Chapter 3 has handlers, so break gives true and enter gives false; chapter 4 has
			// none and gets the defaults, false and true.
			Assert.True(s.BreakIteration(3, out err));
			Assert.False(s.EnterIteration(3, out err));
			Assert.False(s.BreakIteration(4, out err));
			Assert.True(s.EnterIteration(4, out err));
		}

		[Fact]
		public void SnippetsCalculateBucketsTextsListsAndActions()
		{
			Script s = NewScript();
			Assert.Equal(42, s.CalcBucket(7));
			// Bucket 8 has no handler, so the result is -1.
			Assert.Equal(-1, s.CalcBucket(8));
			Assert.Equal(new int[] { 1, 2 }, s.GetBucketDependencies(7).QuestionIndices);
			Assert.Equal("iter2", s.GetTextReplacement("name", 2));

			STGListItem[] items = s.GetListSource(5, 1);
			// STGListItem prints as text followed by the value in brackets.
			Assert.Equal(new[] { "Red [1]", "Blue [2]" }, Array.ConvertAll(items, i => i.ToString()));
			Assert.Equal("Colours", s.GetListSources()[0].Name);
			Assert.Equal(9, s.GetCustomActions()[0].ID);

			Assert.True(s.CheckCustomAction(9));
			Assert.Equal(string.Empty, s.Log);
			s.DoCustomAction(9);
			Assert.Equal("action;", s.Log);
		}

		[Fact]
		public void QuestionRulesReportSkipsAndFailures()
		{
			Script s = NewScript();
			string err;
			// A false entrance rule gives Skip, and a question without a rule gives NotImpl. A
			// rule that throws also gives NotImpl, with the exception's message in err.
			Assert.Equal(eEnterQuestionResult.eeqrSkip, s.EnterQuestion(1, out err));
			Assert.Equal(eEnterQuestionResult.eeqrNotImpl, s.EnterQuestion(3, out err));
			Assert.Equal(eEnterQuestionResult.eeqrNotImpl, s.EnterQuestion(2, out err));
			Assert.Contains("bad rule", err);

			int id;
			string msg;
			Assert.False(s.ValidateQuestion(1, out id, out msg));
			Assert.Equal(4, id);
			Assert.Equal("too young", msg);
			// Question 2 has no validation rule, so it passes.
			Assert.True(s.ValidateQuestion(2, out id, out msg));

			bool ok;
			// An expression that throws gives ok false and a valueless result, with the
			// exception's type name in err.
			DVar value = s.CalcQuestionExpression(1, out ok, out err);
			Assert.False(ok);
			Assert.False(value.HasValue);
			Assert.Contains("FormatException", err);
		}

		[Fact]
		public void GenericJumpRuleOverridesTheQuestionRule()
		{
			Script s = NewScript();
			int idx;
			// Before the generic rule exists, question 4's own rule gives index 8 unchanged.
			Assert.Equal(eJumpQuestionResult.ejqrIndex, s.JumpQuestion(4, out idx));
			Assert.Equal(8, idx);
			Assert.Equal(new int[] { 8 }, s.GetJumpOptions(4).QuestionIndices);

			s.AddGenericJump();
			Assert.Equal(eJumpQuestionResult.ejqrIndex, s.JumpQuestion(4, out idx));
			// Once the generic rule is added it answers every question, and its index 5 comes back
			// as 4; questions 4 and 6 get the same answer.
			Assert.Equal(4, idx);
			Assert.Equal(eJumpQuestionResult.ejqrIndex, s.JumpQuestion(6, out idx));
			Assert.Equal(4, idx);
		}

		[Fact]
		public void BaseSubjectPropsReadTheSubjectRow()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Age", typeof(int));
			table.Columns.Add("City", typeof(string));
			DataRow row = table.Rows.Add(34, "Haifa");

			// GetTransparentProxy gives an object that implements the survey interface, with each
			// call going to Invoke. The property names come from the row's columns, and Age 34
			// compares above 30 as a DVar.
			IBaseSubjectProps props = NewScript((IUserLogicSurveyInterface)new SurveyStandIn(row).GetTransparentProxy()).GetBaseSubjectProps();
			Assert.Equal(new[] { "Age", "City" }, props.PropNames);
			Assert.True(props["Age"] > 30);
			Assert.Equal("Haifa", (string)props["City"]);
			// A column the row lacks gives a valueless DVar rather than throwing.
			Assert.False(props["Missing"].HasValue);

			// With no subject row there are no properties, and the result is null.
			Assert.Null(NewScript((IUserLogicSurveyInterface)new SurveyStandIn(null).GetTransparentProxy()).GetBaseSubjectProps());
		}

		[Fact]
		public void DaysAndHoursFindsTheNextAllowedTime()
		{
			// No allowed days gives -1; no restriction (null) or all days gives 0.
			Assert.Equal(-1, DaysAndHours.GetMinutesTillOK(DaysAndHours.Create(eDays.None)));
			Assert.Equal(0, DaysAndHours.GetMinutesTillOK(null));
			Assert.Equal(0, DaysAndHours.GetMinutesTillOK(DaysAndHours.Create(eDays.All)));

			DateTime now = DateTime.UtcNow;
			// Each day of the week is one bit, 1 << DayOfWeek, so only tomorrow is allowed, from
			// 9:30 to 17:00 UTC.
			eDays tomorrow = (eDays)(1 << (int)now.AddDays(1).DayOfWeek);
			int minutes = DaysAndHours.GetMinutesTillOK(DaysAndHours.Create(tomorrow, 9, 30, 17, 0, 0));
			// The expected wait runs to 9:30 tomorrow; at 20:00 now it is 13.5 hours, or 810
			// minutes. Two minutes either way allows for time passing between reading the clock
			// here and in the call.
			double expected = (now.Date.AddDays(1).AddHours(9.5) - now).TotalMinutes;
			Assert.InRange((double)minutes, expected - 2, expected + 2);
		}

		[Fact]
		public void SurveyPartsListsSplitOnSemicolons()
		{
			Assert.True(SurveyPartsLists.Create(null, "", null).IsEmpty);
			// Splitting keeps empty parts: "Intro;;End" gives three chapter names, and ";" gives
			// two empty score names.
			SurveyPartsLists parts = SurveyPartsLists.Create("Intro;;End", "Q1", ";");
			Assert.Equal(new[] { "Intro", "", "End" }, parts.ChapterNames);
			Assert.Equal(new[] { "", "" }, parts.ScoreNames);
			Assert.False(parts.IsEmpty);
		}

		/// <summary>
		/// Question 3 is a multi-select in a loop: iteration 2 has server iteration ID 101 and holds
		/// answer 3; outside an iteration the question has no answer.
		/// </summary>
		class LoopSurveyStandIn : RealProxy
		{
			public LoopSurveyStandIn() : base(typeof(IUserLogicSurveyInterface)) { }
			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				object ret;
				switch (call.MethodName)
				{
					case "GetIterationIdByIdx":
						// Returns 100 plus the second argument when the first is 2, otherwise -1;
						// only the ID 101 has answer data.
						ret = (int)call.Args[0] == 2 ? 100 + (int)call.Args[1] : -1;
						break;
					case "GetQuestionType":
						ret = eULQuestionType.eqtMultiSelect;
						break;
					case "GetResponseType":
						ret = eQResponseType.MultiIDs;
						break;
					case "GetSubjectAnswerData":
						// Only iteration 101 holds data, the text "2" and choice ID 2; every other
						// iteration has no answer.
						ret = (int?)call.Args[1] == 101 ? "2" : null;
						break;
					case "SubjectAnswerChoicesIDs":
						ret = (int?)call.Args[1] == 101 ? new int[] { 2 } : null;
						break;
					default:
						return new ReturnMessage(new NotSupportedException(call.MethodName), call);
				}
				return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void EqualsIterComparesTheAnswerOfThatIteration()
		{
			Script s = NewScript((IUserLogicSurveyInterface)new LoopSurveyStandIn().GetTransparentProxy());
			// Value 3 matches in iteration 2 and value 1 doesn't; in iteration 1 the question has
			// no answer, so nothing matches.
			Assert.True(s.EqualsIter(3, 3, 2));
			Assert.False(s.EqualsIter(3, 1, 2));
			Assert.False(s.EqualsIter(3, 3, 1));
		}

		/// <summary>Rule code compiled the way the rule tester compiles it, reading subject data as DVar.</summary>
		class Subject : ISubjectData
		{
			public int SubjectID { get { return 1; } }
			/// <summary>
			/// Age is given as the text "17"; every other field has no value.
			/// </summary>
			public DVar this[string fieldName] { get { return fieldName == "Age" ? (DVar)"17" : DVar.Create(); } }
			public DVar TranslatedField(string inFieldName) { return this[inFieldName]; }
			public IScoreData ScoreData { get { return null; } }
			public IAnswerData AnswerData { get { return null; } }
		}

		[Fact]
		public void CompiledRuleUsesUserLogicValuesThroughRuleInterfaces()
		{
			// data["Age"] + 1 turns "17" into the number 18, which meets >= 18, and Nope has no
			// value, so the rule returns Alert.
			string code = @"using EVVAVEL.RuleLogic.Interfaces;
using SurveyToGo.UserLogic.Interfaces;
public class Rule {
	public static eRuleResult Run(ISubjectData data) {
		SearchField f = SearchField.Create(""Age"", data[""Age""] + 1);
		return f.FieldValues[0] >= 18 && !data[""Nope""].HasValue ? eRuleResult.Alert : eRuleResult.NoAction;
	}
}";
			// Only the assemblies of SearchField and DVar are referenced, and GenerateInMemory
			// keeps the compiled rule out of files.
			CompilerParameters p = new CompilerParameters(new[] { typeof(SearchField).Assembly.Location, typeof(DVar).Assembly.Location });
			p.GenerateInMemory = true;
			CompilerResults r;
			using (CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp"))
				r = provider.CompileAssemblyFromSource(p, code);
			Assert.Empty(r.Errors);
			object result = r.CompiledAssembly.GetType("Rule").GetMethod("Run").Invoke(null, new object[] { new Subject() });
			Assert.Equal(eRuleResult.Alert, result);
		}
	}
}

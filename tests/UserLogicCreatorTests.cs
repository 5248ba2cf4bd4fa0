/*
 * Builds survey rules with UserLogicCreator and checks them either as saved source text or as a
 * compiled assembly loaded back through IUserLogic. Each creator that receives rules directly is
 * first given Create, optionally a flavor and constants. Save yields a SurveyLogic whose compiled
 * bytes and main class name LoadLogic turns into a live object. GetAssemblyData and Load carry
 * rules into a fresh creator. The last test checks the index expression evaluator on its own.
 */
using System;
using System.Reflection;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.UserLogic.Interfaces;
using Xunit;

namespace SurveyToGo.Tests
{
	public class UserLogicCreatorTests
	{
		/// <summary>A creator with one integer constant kLimit = 5 that the rules read.</summary>
		static UserLogicCreator NewCreator()
		{
			UserLogicCreator c = new UserLogicCreator();
			c.Create();
			SurveyConstant k = new SurveyConstant();
			k.mName = "kLimit";
			k.mType = eSurveyConstantType.Integer;
			k.mValue = 5;
			c.SetConstantList(new SurveyConstant[] { k }, false);
			return c;
		}

		static IUserLogic LoadLogic(SurveyLogic inLogic)
		{
			// Loads the compiled bytes and creates the generated class by its full name;
			// Init(null) runs before any rule method is called.
			IUserLogic ul = (IUserLogic)Assembly.Load(inLogic.compiledAssembly).CreateInstance(inLogic.mainClassName);
			ul.Init(null);
			return ul;
		}

		[Fact]
		public void GeneratesAndCompilesJumpAndValidation()
		{
			UserLogicCreator c = NewCreator();
			// With kLimit = 5 the condition "kLimit > 3" holds, so question 2 jumps to target 7;
			// the default (ejqrNext, -1) applies only when no condition holds.
			JumpInfo jump = new JumpInfo(new JumpInfo.JumpCondition[] { new JumpInfo.JumpCondition("kLimit > 3", eJumpQuestionResult.ejqrIndex, 7) }, eJumpQuestionResult.ejqrNext, -1);
			Assert.True(c.SetJump(2, jump));
			ValidateInfo valid = new ValidateInfo(new ValidateInfo.ValidateCondition[] { new ValidateInfo.ValidateCondition("kLimit < 10", "too \"small\"") });
			// ValidateQuestion reports this ID through its id output, as checked below.
			valid.conditions[0].ID = 1;
			Assert.True(c.SetValidation(2, valid));

			string[] errors;
			SurveyLogic logic = c.Save(out errors);
			// Null, not an empty array, means the generated code compiled.
			Assert.Null(errors);
			Assert.Equal("SurveyToGo.UserLogic.Creator.SurveyLogicTempl", logic.mainClassName);

			IUserLogic ul = LoadLogic(logic);
			int idx, id;
			string msg;
			// The one-based target question 7 comes back zero-based.
			Assert.Equal(eJumpQuestionResult.ejqrIndex, ul.JumpQuestion(2, out idx));
			Assert.Equal(6, idx);
			// Question 2 gives false along with condition ID 1 and its message, with the embedded
			// quotes unchanged by code generation; question 3 has no validation and gives true.
			Assert.False(ul.ValidateQuestion(2, out id, out msg));
			Assert.Equal(1, id);
			Assert.Equal("too \"small\"", msg);
			Assert.True(ul.ValidateQuestion(3, out id, out msg));
		}

		[Fact]
		public void ConditionThatDoesNotCompileIsReported()
		{
			UserLogicCreator c = NewCreator();
			// CheckCondition returns null for a valid expression and error strings otherwise, the
			// first naming the line.
			string[] errors = c.CheckCondition("kLimit ==== 5");
			Assert.NotNull(errors);
			Assert.StartsWith("Error at line 1", errors[0]);
			// A condition that does not compile is refused: SetCondition returns false and nothing
			// is stored for question 4.
			Assert.False(c.SetCondition(4, "noSuchName > 1"));
			Assert.Null(c.GetCondition(4));
			Assert.True(c.SetCondition(4, "kLimit == 5"));
			Assert.Null(c.Compile());
		}

		[Fact]
		public void RulesSurviveSaveAndLoad()
		{
			UserLogicCreator c = NewCreator();
			Assert.True(c.SetCondition(3, "kLimit == 5"));
			// AddBucket returns the new bucket's number, 1 for the first.
			Assert.Equal(1, c.AddBucket("b1", "kLimit > 1", 10, "full", true));

			UserLogicCreator loaded = new UserLogicCreator();
			// The assembly data carry rules, constants and flavor, so the fresh creator is filled
			// by Load without Create.
			loaded.Load(c.GetAssemblyData());
			Assert.Equal("kLimit == 5", loaded.GetCondition(3));
			Assert.Equal("kLimit > 1", loaded.GetBucketCondition(1));

			string[] errors;
			IUserLogic ul = LoadLogic(loaded.Save(out errors));
			string error;
			Assert.Equal(eEnterQuestionResult.eeqrEnter, ul.EnterQuestion(3, out error));
			Assert.Equal(new int[] { 1 }, ul.GetBuckets());
			Assert.Equal(1, ul.CalcBucket(1));
		}

		[Fact]
		public void CopiedRulesKeepTheirSkipBehavior()
		{
			UserLogicCreator c = new UserLogicCreator();
			c.Create();
			c.SetFlavor(eFlavor.JavaScript);
			Assert.True(c.SetCondition(3, "1 == 1", eULSkipBehavior.ecsbClearRange));
			// Copies question 3's rules onto question 5 in the same creator; the count of two
			// below shows the skip behavior went with the copy.
			c.CopyQuestionRules(c, 3, 5, false);

			// The saved handler data hold the entrance rules' skip behavior, the copy's beside the source's.
			string[] errors;
			string source = c.Save(out errors).assemblySourceAndInfo;
			Assert.Null(errors);
			Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(source, "<Behv>ecsbClearRange</Behv>").Count);
		}

		[Fact]
		public void JavaScriptFlavorChecksAndSavesSource()
		{
			UserLogicCreator c = new UserLogicCreator();
			c.Create();
			c.SetFlavor(eFlavor.JavaScript);
			Assert.True(c.SetCondition(1, "1 == 1"));
			// The JavaScript flavor still reports syntax errors, and Save names the entrance
			// handler with the question number.
			Assert.NotNull(c.CheckCondition("1 === ==="));

			string[] errors;
			SurveyLogic logic = c.Save(out errors);
			Assert.Null(errors);
			Assert.Contains("HandleQuestionEnter_1", logic.assemblySourceAndInfo);
		}

		[Fact]
		public void JavaScriptRulesTakeADecimalConstant()
		{
			UserLogicCreator c = new UserLogicCreator();
			c.Create();
			c.SetFlavor(eFlavor.JavaScript);
			SurveyConstant k = new SurveyConstant();
			k.mName = "kRate";
			k.mType = eSurveyConstantType.Decimal;
			k.mValue = 2.5m;
			SurveyConstant[] consts = new SurveyConstant[] { k };
			// CheckConstants returns null for an acceptable list; the decimal 2.5 is then written
			// into the source as a var declaration.
			Assert.Null(c.CheckConstants(consts));
			c.SetConstantList(consts, false);
			Assert.Single(c.GetConstantList());
			Assert.True(c.SetCondition(1, "kRate > 2"));

			string[] errors;
			SurveyLogic logic = c.Save(out errors);
			Assert.Null(errors);
			Assert.Contains("var kRate = 2.5;", logic.assemblySourceAndInfo);
		}

		[Fact]
		public void JavaScriptRulesStillCheckAfterLoad()
		{
			UserLogicCreator c = NewCreator();
			c.SetFlavor(eFlavor.JavaScript);
			// Sets the same constants again after the flavor switch; the rule on kLimit is then
			// accepted here and again after Load.
			c.SetConstantList(c.GetConstantList(), false);
			Assert.True(c.SetCondition(1, "kLimit == 5"));

			UserLogicCreator loaded = new UserLogicCreator();
			loaded.Load(c.GetAssemblyData());
			Assert.Equal(eFlavor.JavaScript, loaded.Flavor);
			Assert.Equal("kLimit == 5", loaded.GetCondition(1));
			// Checking a new condition on kLimit after Load shows that the constants came back
			// with the rules.
			Assert.Null(loaded.CheckCondition("kLimit > 3"));
			Assert.True(loaded.SetCondition(2, "kLimit > 3"));
		}

		[Fact]
		public void EvaluatesIndexExpressions()
		{
			int value;
			// Multiplication binds first: 1*2 = 2, then 5 - 2 = 3. An incomplete expression
			// returns false and sets the output to -1.
			Assert.True(ExpressionEvaluator.EvaluateExpression("5-1*2", out value));
			Assert.Equal(3, value);
			Assert.False(ExpressionEvaluator.EvaluateExpression("5-", out value));
			Assert.Equal(-1, value);
		}
	}
}

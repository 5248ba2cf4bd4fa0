using System;
using System.Text;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace RulesCreatorTestBed
{
    public class RulesTester
    {
        #region Code reference section

        static string CODE_REFERENCES =
     @"using System;
using EVVAVEL.RuleLogic.Interfaces;
using System.Collections.Generic;
using System.Text;
";

        #endregion

        private const string RULES_NAMESPACE = "RulesCreatorTestBed";
        private const string DUMMY_RULE_FULL_NAME = "DummyRuleClass";
        private const string EXEC_METHOD_NAME = "RunRule";
        /// <summary>
        /// Compiler line numbers are shifted by this amount so that errors point into the rule text
        /// rather than the generated wrapper. In TestRule the four using lines, the blank line, and
        /// the namespace, class and method headers take lines 1 to 8, so the rule's first line is
        /// compiler line 9 and is reported as line 0.
        /// </summary>
        private const int OFFSET = -9;

        /// <summary>
        /// used for compilation
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)]
                                              string path, [MarshalAs(UnmanagedType.LPTStr)]
                                              StringBuilder shortPath, int shortPathLength);


        /// <summary>
        /// Run the compile and execution tests on all the given rules in the unit
        /// </summary>
        public static bool RunAllRules(EVVAVEL.RuleLogic.Creator.ProjectRulesUnit rulesUnit)
        {
            bool success = true;
            string[] errors = null;

            // test all rules
            foreach (EVVAVEL.RuleLogic.Creator.EventRuleUnit rule in rulesUnit.Rules)
            {
                // Stops at the first rule that fails to compile. That rule's errors are left in
                // the local array and are not returned.
                if (!TestRule(rule, out errors))
                {
                    success = false;
                    break;
                }
            }

            // The combined class is built and run only after every rule has compiled on its own.
            if (success)
            {
                // get the rules calss type
                Type ruleClass = GetRulesClass(rulesUnit);
                if (ruleClass == null)
                {
                    return false;
                }

                // create an instance
                object ruleInstance = ruleClass.GetConstructor(Type.EmptyTypes).Invoke(new object[0]);

                // invoke the rules main method
                ruleClass.GetMethod("RulesMain").Invoke(ruleInstance, new object[0]);
            }

            return success;
        }

        /// <summary>
        /// Create a rules class, compile it and return its type
        /// </summary>
        private static Type GetRulesClass(EVVAVEL.RuleLogic.Creator.ProjectRulesUnit rulesUnit)
        {
            string code = string.Empty;

            string className = "RulesRunner";

            // add the code to reference all the dlls needed
            code = GetReferences();

            code += "\r\n";
            code += "namespace RulesCreatorTestBed { \r\n";
            // the dummy rule class is inheriting it's methods from the environment class
            code += "\tpublic class " + className + " : " + "DummyRuleEnvironment" + " { \r\n";


            // write method for each rule
            foreach (EVVAVEL.RuleLogic.Creator.EventRuleUnit rule in rulesUnit.Rules)
            {
                // Each rule becomes a method with the same ref-parameter signature used in TestRule.
                code += "\t\tpublic void " + GetRuleMethodName(rule) + "(ref eRuleResult ioRuleResult, ref int ioSeverity, ref string ioName, ref string ioDescription) {\r\n";

                // The rule text is placed after one indent. Multi-line rule code keeps its own
                // line breaks, which shifts the line numbers of every later method.
                code += "\t\t\t" + rule.RuleCode + "\r\n";

                code += "\t\t}\r\n";
            }

            // write the main method
            code += "\t\tpublic void RulesMain() {\r\n";
            code += "\t\t\teRuleResult ioRuleResult = default(eRuleResult); int ioSeverity = 0; string ioName = null; string ioDescription = null;\r\n";

            // write a method call for each rule
            foreach (EVVAVEL.RuleLogic.Creator.EventRuleUnit rule in rulesUnit.Rules)
            {
                // RulesMain calls the rule methods in the same order as rulesUnit.Rules, and
                // ignores their results.
                string finalRuleCode = "\t\t\t" + GetRuleMethodName(rule) + "(ref ioRuleResult, ref ioSeverity, ref ioName, ref ioDescription);\r\n";
                code += finalRuleCode;
            }

            // finish main method
            code += "\t\t}\r\n";

            // finish class creation
            code += "\t}\r\n";

            // close namespace
            code += "}";

            Type retType = null;

            // compile
            System.Reflection.Assembly assem = null;
                // With OFFSET, reported lines are correct only for the first rule method. The
                // errors returned here are not kept.
                Compile(code, out assem, new string[] { "RuleLogicInterfaces.dll" }, OFFSET);
                if (assem != null)
                {
                    retType = assem.GetType(RULES_NAMESPACE + "." + className);
                }

            // return type
            return retType;
        }

        /// <summary>
        /// Create a controlled environment for one rule and compile it
        /// </summary>
        public static bool TestRule(EVVAVEL.RuleLogic.Creator.EventRuleUnit inUnit, out string[] outErrors)
        {
            return TestRule(inUnit.RuleCode, out outErrors);
        }

                /// <summary>
        /// Create a controlled environment for one rule and compile it
        /// </summary>
        public static bool TestRule(string inRuleCode, out string[] outErrors)
        {
            bool result = false;
            string finalRule = string.Empty;
            outErrors = null;

            // prepare the references required for the dummy rule class
            finalRule = GetReferences();
            // add a new line
            finalRule += "\r\n";
            // put the rule code in a dummy rule class

            finalRule += "namespace RulesCreatorTestBed { \r\n";
            finalRule += "\tpublic class " + DUMMY_RULE_FULL_NAME + " : " + "DummyRuleEnvironment" + " { \r\n";

            // With empty or null rule code the class has no RunRule method. It still compiles, so
            // the test succeeds.
            if (!string.IsNullOrEmpty(inRuleCode))
            {
                // These ref parameters are the names the rule code can assign to report its
                // result, severity, name and description.
                finalRule += "\t\tpublic void " + EXEC_METHOD_NAME + "(ref eRuleResult ioRuleResult, ref int ioSeverity, ref string ioName, ref string ioDescription) {\r\n";

                finalRule += "\t\t\t" + inRuleCode + "\r\n";

                finalRule += "\t\t}\r\n";
            }

            finalRule += "\t}\r\n";

            finalRule += "}";

            // try to compile
            System.Reflection.Assembly assem;
            // Success is judged only by whether an assembly was produced. outErrors is null when
            // there were no errors.
            outErrors = Compile(finalRule, out assem, new string[] { "RuleLogicInterfaces.dll" }, OFFSET);
            // if we have assembly - test was successfull
            if (assem != null)
            {
                // we are done
                result = true;
            }

            // return success
            return result;
        }

        /// <summary>
        /// Get all references needed for the dlls - the strings are hard coded
        /// </summary>
        private static string GetReferences()
        {
            return CODE_REFERENCES;
        }

        /// <summary>
        /// return the methos name given a rule unit
        /// </summary>
        private static string GetRuleMethodName(EVVAVEL.RuleLogic.Creator.EventRuleUnit ruleUnit)
        {
            // Hyphens are not valid in C# identifiers, so they are replaced. Two rules with the
            // same RuleID would produce duplicate methods, and the combined class would fail to
            // compile.
            return "RunRule_" + ruleUnit.RuleID.ToString().Replace('-', '_');
        }

        public static string[] Compile(string inSource, out System.Reflection.Assembly outAssembly, string[] references, int linesOffset)
        {
            Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider();

            // Prepare the libraries path to be used for the compilation
            string shortLibPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            
            // Actually, it's the short path that we need, so convert the path into a short path
            StringBuilder builder = new StringBuilder(255);
            // The /lib option is built without quotes, so the 8.3 short form keeps spaces out of
            // the path. The buffer holds at most 255 characters.
            GetShortPathName(shortLibPath, builder, builder.Capacity);
            string path = builder.ToString();

            ICodeCompiler compiler = provider.CreateCompiler();

            CompilerParameters cpar = new CompilerParameters(references);
            cpar.CompilerOptions = string.Format("/lib:{0}", path);
            System.Collections.ArrayList errors = new System.Collections.ArrayList();

            outAssembly = null;
            cpar.GenerateExecutable = false;
            // The assembly is loaded into the current process, so the rule code later runs with
            // this process's rights.
            cpar.GenerateInMemory = true;
            cpar.IncludeDebugInformation = false;

            CompilerResults cr = compiler.CompileAssemblyFromSource(cpar, inSource);

            foreach (CompilerError ce in cr.Errors)
            {
                // discard warnings
                if (true != ce.IsWarning)
                {
                    errors.Add(string.Format("Error at line {0} : {1}", ce.Line + linesOffset, ce.ErrorText));
                }
            }

            // An assembly is handed out only when there are no errors, so callers can test for
            // null alone.
            if ((cpar.GenerateInMemory) && (0 == errors.Count) && (null != cr.CompiledAssembly))
            {
                outAssembly = cr.CompiledAssembly;
            }

            if (errors.Count > 0)
            {
                return (string[])errors.ToArray(typeof(string));
            }

            return null;
        }
    }
}

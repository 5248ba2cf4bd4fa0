/*
 * Builds C# source for a project's default notification rule from a DefaultRuleInfo, test-compiles
 * it and reads or stores it in the project's rule list through an ALVATRAProvider. GetBasicRule
 * reads the stored rule back out of the serialized EventRuleUnit. ValidateBasicRule only compiles
 * the code. SetBasicRule rebuilds the code, tests it, serializes it and writes back the whole rule
 * list. Code generation runs CreateRuleCode, then CreateRulePartCode for each part. That method
 * calls SetReplacements for message and subject placeholders and DoInplaceReplace for conditions.
 * Both helpers rely on the index-aligned readonly lookup tables, the only state the methods share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorbenix.GenericLib;
using RuleCreator;

using ALVATRA;
using EVVAVEL.RuleLogic.Creator;
using EVVAVEL.RuleLogic.Interfaces;

using RulesCreatorTestBed;
using System.Text.RegularExpressions;

namespace EVVAVEL.OperatorConsole.Rules
{
    /// <summary>
    /// Stateless helper whose public methods each fetch the project's rules themselves, so they can
    /// be called in any order.
    /// </summary>
    static class RuleHelper
    {
        /// <summary>
        /// Function-style placeholders written as #NAME("arg"), where arg holds only word
        /// characters. Index i lines up with the same index in kFuncsStringValues and
        /// kFuncsDVarValues, so all three arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] kFuncs = new string[] { "#ANSWER", "#LOCATION", "#SCORE", "#SUBJECT", "#LONGANSWER", "#ANSWERCODE" };
        
        /// <summary>
        /// String-producing expressions used in message and subject text; {0} receives the captured
        /// argument, and #SCORE is formatted with "N0" (no decimals).
        /// </summary>
        private static readonly string[] kFuncsStringValues = new string[] {
"CurrentData.AnswerData.GetAnswerValue(\"{0}\").ToString()",
"CurrentLocation[\"{0}\"].ToString()",
"CurrentData.ScoreData.GetScoreValue(\"{0}\").ToString(\"N0\")",
"CurrentData[\"{0}\"].ToString()",
 "CurrentData.AnswerData.GetLongAnswerValue(\"{0}\").ToString()",
 "CurrentData.AnswerData.GetAnswerCode(\"{0}\").ToString()"
        };

        /// <summary>
        /// Raw-value expressions used inside conditions, so comparisons in the generated if
        /// statement work on the underlying values rather than text.
        /// </summary>
        private static readonly string[] kFuncsDVarValues = new string[] {
 "CurrentData.AnswerData.GetAnswerValue(\"{0}\")",
 "CurrentLocation[\"{0}\"]",
 "CurrentData.ScoreData.GetScoreValue(\"{0}\")",
 "CurrentData[\"{0}\"]",
"CurrentData.AnswerData.GetLongAnswerValue(\"{0}\")",
"CurrentData.AnswerData.GetAnswerCode(\"{0}\")"
        };

        /// <summary>
        /// Plain $CODE placeholders, index-aligned with kCodeStringValues and kCodeDVarValues.
        /// </summary>
        private static readonly string[] kCodes = new string[] { "$SID", "$LOCNAME", "$LOCID", "$EXTREF", "$SURVEYNAME", "$ROUNDNAME", "$ROOTSCORE", "$SURVEYORNAME", "$VISITSTARTDATE", "$VISITENDDATE", "$VISITSTARTTIME", "$VISITENDTIME", "$CLIENTDATA" };

        /// <summary>
        /// In these entries {0} is filled with the short time pattern and {1} with the short date
        /// pattern by SetReplacements, so the $…DATE codes use {1} and the $…TIME codes use {0}.
        /// </summary>
        private static readonly string[] kCodeStringValues = new string[] 
        {
            "CurrentData.SubjectID.ToString()", 
            "CurrentLocation.LocationName", 
            "CurrentLocation.LocationID.ToString()", 
            "CurrentData[\"ExtRefNum\"].ToString()", 
            "CurrentData[\"SurveyName\"].ToString()", 
            "CurrentData[\"RoundName\"].ToString()", 
            "((Decimal)CurrentData[\"RootScore\"]).ToString(\"N0\")", 
            "CurrentData[\"SurveyorName\"].ToString()", 
            "((DateTime)CurrentData[\"StartTime\"]).ToString(\"{1}\")",
            "((DateTime)CurrentData[\"EndTime\"]).ToString(\"{1}\")",
            "((DateTime)CurrentData[\"StartTime\"]).ToString(\"{0}\")",
            "((DateTime)CurrentData[\"EndTime\"]).ToString(\"{0}\")",
            "CurrentData[\"ClientData\"].ToString()"
        };

        /// <summary>
        /// In conditions, $VISITSTARTDATE and $VISITSTARTTIME resolve to the same raw StartTime
        /// value, and likewise for the end codes.
        /// </summary>
        private static readonly string[] kCodeDVarValues = new string[]
        {
            "CurrentData.SubjectID",
            "CurrentLocation.LocationName",
            "CurrentLocation.LocationID",
            "CurrentData[\"ExtRefNum\"]",
            "CurrentData[\"SurveyName\"]",
            "CurrentData[\"RoundName\"]",
            "CurrentData[\"RootScore\"]",
            "CurrentData[\"SurveyorName\"]",
            "CurrentData[\"StartTime\"]",
             "CurrentData[\"EndTime\"]",
             "CurrentData[\"StartTime\"]",
             "CurrentData[\"EndTime\"]",
             "CurrentData[\"ClientData\"]"
        };        
        
        /// <summary>
        /// Returns true whenever the rule list could be fetched, even if no default rule exists; in
        /// that case outRule is null and outActive is false. outError comes straight from
        /// GetProjectRules.
        /// </summary>
        public static bool GetBasicRule(ALVATRAProvider inProv, Guid inProjectID, out bool outActive, out DefaultRuleInfo outRule, out string outError)
        {            
            SOProjectRule[] rules;
            bool retVal = false;
            outRule = null;
            outActive = false;
            if (inProv.GetProjectRules(inProjectID, out rules, out outError) && rules != null)
            {
                foreach (SOProjectRule rule in rules)
                {
                    // If several rules are flagged default, the last one in the list decides both
                    // outputs.
                    if (rule.IsDefault)
                    {
                        EventRuleUnit loadedRule = EventRuleUnit.CreateUnit(rule.RuleData);
                        // The cast with as leaves outRule null when the stored AdditionalData is
                        // not a DefaultRuleInfo.
                        outRule = loadedRule.AdditionalData as DefaultRuleInfo;
                        outActive = rule.IsActive;
                    }
                }
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Only compiles the generated code and saves nothing; on failure the tester's messages are
        /// joined one per line into outError.
        /// </summary>
        public static bool ValidateBasicRule(DefaultRuleInfo inRule, out string outError)
        {
            bool retVal = false;
            outError = string.Empty;

            string ruleCode = CreateRuleCode(inRule);

            string[] testResults = null;
            if (RulesTester.TestRule(ruleCode, out testResults))
            {
                retVal = true;
            }
            else
            {
                outError = "Compile error for default rule: " + string.Join("\r\n", testResults);
            }

            return retVal;
        }

        /// <summary>
        /// Rewrites the default rule inside the full rule list and saves every rule back, since
        /// SetProjectRules receives the entire array and not only the changed rule. With a null
        /// inRule, nothing is saved and the result is false.
        /// </summary>
        public static bool SetBasicRule(ALVATRAProvider inProv, Guid inProjectID, bool inActive, DefaultRuleInfo inRule, out string outError)
        {
            SOProjectRule[] rules;
            bool retVal = false;
            if (inProv.GetProjectRules(inProjectID, out rules, out outError) && rules != null)
            {
                List<SOProjectRule> rulesList = new List<SOProjectRule>();
                SOProjectRule defaultRule = null;

                // Every existing rule is copied so the save at the end keeps the non-default
                // rules; the last rule flagged default is the one that gets updated.
                foreach (SOProjectRule rule in rules)
                {
                    if (rule.IsDefault)
                    {
                        defaultRule = rule;
                    }
                    rulesList.Add(rule);
                }

                if (inRule != null)
                {
                    EventRuleUnit newRule;

                    if (defaultRule == null)
                    {
                        // A new default rule is added to the list before testing, but it only
                        // reaches storage if the test below passes.
                        defaultRule = inProv.CreateRule(inProjectID);
                        defaultRule.RuleName = "default rule";
                        defaultRule.IsDefault = true;
                        defaultRule.IsActive = true;
                        // The default action is the zero value of eRuleResult.
                        defaultRule.DefaultAction = (int)default(eRuleResult);
                        defaultRule.DefaultSeverity = 0;
                        rulesList.Add(defaultRule);
                        newRule = new EventRuleUnit(defaultRule.RuleID);
                    }
                    else
                    {
                        // Stored data that cannot be deserialized is replaced by an empty unit
                        // with the same RuleID instead of aborting the save.
                        try
                        {
                            newRule = EventRuleUnit.CreateUnit(defaultRule.RuleData);
                        }
                        catch (Exception)
                        {
                            newRule = new EventRuleUnit(defaultRule.RuleID);
                        }
                    }
                    // The DefaultRuleInfo travels inside the unit as AdditionalData, which is how
                    // GetBasicRule recovers it later.
                    newRule.AdditionalData = inRule;
                    newRule.RuleCode = CreateRuleCode(inRule);

                    string[] testResults = null;
                    // Unlike ValidateBasicRule, this tests the whole unit rather than the bare
                    // code string.
                    if (RulesTester.TestRule(newRule, out testResults))
                    {
                        defaultRule.RuleData = newRule.SerializeToBase64(true);
                        // This overrides the IsActive = true set for a newly created rule.
                        defaultRule.IsActive = inActive;
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                        outError = "Compile error for default rule: " + string.Join("\r\n", testResults);
                    }
                }

                // The provider is only called after a successful test, so a compile error leaves
                // the stored rules untouched.
                if (retVal)
                {
                    retVal = inProv.SetProjectRules(inProjectID, rulesList.ToArray(), out outError);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Each part, the DefaultPart first and then every entry of Parts, goes in its own try
        /// block with an empty catch. A runtime exception in one part therefore does not stop the
        /// later parts. The separate scopes also let every part declare the same local names (grp,
        /// subject, message, V_n). Parts must not be null.
        /// </summary>
        private static string CreateRuleCode(DefaultRuleInfo inRule)
        {
            System.Text.StringBuilder code = new System.Text.StringBuilder();
            code.Append("try {\r\n");
            code.Append(CreateRulePartCode(inRule.DefaultPart));
            code.Append("\r\n} catch (Exception ex) { }\r\n");
            foreach (DefaultRulePart outPart in inRule.Parts)
            {
                code.AppendLine();
                code.Append("try {\r\n");
                code.Append(CreateRulePartCode(outPart));
                code.Append("\r\n} catch (Exception ex) { }\r\n");
            }

            return code.ToString();
        }

        /// <summary>
        /// Returns an empty string for a null or inactive part, which leaves an empty try block in
        /// the caller's output.
        /// </summary>
        private static string CreateRulePartCode(DefaultRulePart inPart)
        {
            System.Text.StringBuilder code = new System.Text.StringBuilder();
            if (inPart != null && inPart.IsActive)
            {
                if (!string.IsNullOrEmpty(inPart.Name))
                {
                    // Newlines are removed so the part name stays on the single generated //
                    // comment line.
                    code.AppendFormat("//({0})\r\n", inPart.Name.Replace("\n", string.Empty));
                }
                // Without a condition, the block that follows runs unconditionally.
                if (!string.IsNullOrEmpty(inPart.Condition))
                {
                    code.AppendFormat("if ({0})\r\n", DoInplaceReplace(inPart.Condition));
                }
                                
                code.Append("	{\r\n");
                // Declares the subject and message locals that the send calls at the end of this
                // block refer to.
                code.Append(SetReplacements(inPart.Message, inPart.Subject));
                code.Append("INotifyGroups grp = NotificationAPI.CreateEmptyGroup();\r\n");
                
                // send to tree    
                if (!inPart.NotSendTree)
                {
                    // The generated argument order is end level, siblings flag, group prefix,
                    // start level, then a fixed false, which differs from the order of the
                    // properties as they are named.
                    code.AppendFormat("grp.Merge(NotificationAPI.GetLocationNotifyGroup({0}, {1}, \"{2}\", {3}, {4}));\r\n",
                        inPart.LevelsEnd, // what tree level to end at
                        CodeHelper.FixBool(inPart.NotifySiblings), // notify siblings
                        CodeHelper.FixString(inPart.GroupPrefix), // the prefix group name
                            inPart.LevelsStart, // what tree level to start at
                        "false"); // delayed            
                }

                if (!string.IsNullOrEmpty(inPart.FloatingGroups))
                {
                    // Group names are separated by semicolons, and empty entries from doubled or
                    // trailing separators are skipped.
                    string[] groups = inPart.FloatingGroups.Split(';');
                    foreach (string s in groups)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            code.AppendFormat("grp.Merge(NotificationAPI.GetNotifyGroup(\"{0}\"));\r\n", CodeHelper.FixString(s));
                        }
                    }
                }
                // The location is reached by its phone number for SMS and by its mail address
                // otherwise.
                if (inPart.SendToLocation)
                {
                    if (inPart.UseSMS)
                    {
                        code.Append("grp.Merge(NotificationAPI.CreateLiteralGroup(string.Empty, CurrentLocation.LocationPhone));\r\n");
                    }
                    else
                    {
                        code.Append("grp.Merge(NotificationAPI.CreateLiteralGroup(CurrentLocation.LocationMail, string.Empty));\r\n");
                    }
                }

                string timeSettings = "null";
                if (inPart.Days != null)
                {
                    // The local offset from UTC, in whole minutes, is taken on the machine
                    // generating the code and baked into the rule as a constant. For example, at
                    // UTC+2 the value is 120.
                    int minutes = (int)DateTime.Now.Subtract(DateTime.UtcNow).TotalMinutes;
                    timeSettings = string.Format("\r\nDaysAndHours.Create((eDays){0}, {1}, {2}, {3}, {4}, {5})", (int)inPart.Days.Days, inPart.Days.StartHour, inPart.Days.StartMinute, inPart.Days.EndHour, inPart.Days.EndMinute, minutes);
                }

                string shown = null;
                // Lists that are null become empty strings; each present list is joined with
                // semicolons and passed as one quoted argument.
                if (inPart.ToShow != null && !inPart.ToShow.IsEmpty)
                {
                    shown = string.Format("\r\nSurveyPartsLists.Create(\"{0}\", \"{1}\", \"{2}\")",
                        inPart.ToShow.ChapterNames == null ? string.Empty : CodeHelper.FixString(string.Join(";", inPart.ToShow.ChapterNames)),
                        inPart.ToShow.QuestionShortIDs == null ? string.Empty : CodeHelper.FixString(string.Join(";", inPart.ToShow.QuestionShortIDs)),
                        inPart.ToShow.ScoreNames == null ? string.Empty : CodeHelper.FixString(string.Join(";", inPart.ToShow.ScoreNames)));
                }
                string hidden = null;
                if (inPart.ToHide != null && !inPart.ToHide.IsEmpty)
                {
                    hidden = string.Format("\r\nSurveyPartsLists.Create(\"{0}\", \"{1}\", \"{2}\")",
                        inPart.ToHide.ChapterNames == null ? string.Empty : CodeHelper.FixString(string.Join(";", inPart.ToHide.ChapterNames)),
                        inPart.ToHide.QuestionShortIDs == null ? string.Empty : CodeHelper.FixString(string.Join(";", inPart.ToHide.QuestionShortIDs)),
                        inPart.ToHide.ScoreNames == null ? string.Empty : CodeHelper.FixString(string.Join(";", inPart.ToHide.ScoreNames)));
                }
                
                // The SMS call takes no subject and no show/hide lists, so these settings only
                // affect mail.
                if (inPart.UseSMS)
                {
                    code.AppendFormat("\r\nNotificationAPI.SMSNotifyGroup(grp, message, \"{0}\", {1}, {2});\r\n",
                            CodeHelper.FixString(inPart.BCC),
                            timeSettings,
                            CodeHelper.FixBool(inPart.DelayMessage));
                }
                else
                {
                    // HTML body is always set; each report option ORs in its flag or 0.
                    eMailSendFlags inEmailFlags = eMailSendFlags.BodyIsHTML;
                    inEmailFlags |= inPart.AttachHTML ? eMailSendFlags.VisitReportAsHTML : 0;
                    inEmailFlags |= inPart.AttachDoc ? eMailSendFlags.VisitReportAsDOC : 0;
                    inEmailFlags |= inPart.EmbbedReport ? eMailSendFlags.EmbbedVisitReport : 0;

                    // The shorter overload is emitted only when neither show nor hide lists exist;
                    // otherwise both values are passed in the longer call.
                    if (shown == null && hidden == null)
                    {
                        code.AppendFormat("\r\nNotificationAPI.MailNotifyGroup(grp, subject, message, (eMailSendFlags){0}, {1}, {2}, \"{3}\",\"{4}\", \"{5}\");\r\n",
                            (int)inEmailFlags,
                            timeSettings,
                            CodeHelper.FixBool(inPart.DelayMessage),
                            CodeHelper.FixString(inPart.BCC),
                            CodeHelper.FixString(inPart.ReplyTo),
                            CodeHelper.FixString(inPart.SendFromDisp));
                    }
                    else
                    {
                        code.AppendFormat("\r\nNotificationAPI.MailNotifyGroup(grp, subject, message, (eMailSendFlags){0}, {1}, {2}, \"{3}\",\"{4}\", \"{5}\", {6}, {7});\r\n",
                            (int)inEmailFlags,
                            timeSettings,
                            CodeHelper.FixBool(inPart.DelayMessage),
                            CodeHelper.FixString(inPart.BCC),
                            CodeHelper.FixString(inPart.ReplyTo),
                            CodeHelper.FixString(inPart.SendFromDisp),
                            shown,
                            hidden);
                    }
                }
                code.Append("\r\n	}\r\n");
                
            }
            return code.ToString();
        }

        /// <summary>
        /// Rewrites a condition into code: $CODE placeholders become raw-value expressions, then
        /// each #FUNC("arg") call becomes its accessor. For example, #SCORE("Total") &gt; 50
        /// becomes CurrentData.ScoreData.GetScoreValue("Total") &gt; 50.
        /// </summary>
        private static string  DoInplaceReplace(string inCondition)
        {
            for (int i = 0; i < kCodes.Length; ++i)
            {
                if (inCondition.Contains(kCodes[i]))
                {
                    inCondition = inCondition.Replace(kCodes[i], kCodeDVarValues[i]);
                }               
            }

            for (int i = 0; i < kFuncs.Length; ++i)
            {
                // The pattern requires "(" straight after the name, so #ANSWER does not match
                // inside #ANSWERCODE(...).
                Regex re = new Regex(kFuncs[i] + "\\(\\\"(\\w*)\\\"\\)");

                if (re.IsMatch(inCondition))
                {
                    // Matches are enumerated over the string as it was when Match was called, and
                    // Replace rewrites every occurrence of the matched text at once.
                    for (Match m = re.Match(inCondition); m.Success; m = m.NextMatch())
                    {
                        inCondition = inCondition.Replace(m.ToString(), string.Format(kFuncsDVarValues[i], m.Groups[1]));
                    }
                }
            }            
            return inCondition;
        }

        /// <summary>
        /// Turns placeholders into numbered {n} format slots backed by generated locals V_n. For
        /// example, message "Visit $SID: #SCORE("Total")" becomes "Visit {0}: {1}". This adds V_0 =
        /// CurrentData.SubjectID.ToString() and V_1 =
        /// CurrentData.ScoreData.GetScoreValue("Total").ToString("N0"). Both message and subject
        /// must be non-null.
        /// </summary>
        private static string SetReplacements(string inMessage, string inSubject)
        {
            string vars = string.Empty;
            List<string> formatParams = new List<string>();

            // The patterns come from the current culture of the generating machine and are
            // embedded as literals, so the generated rule does not follow the culture it later
            // runs under.
            string shortTime = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
            string shortDate = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            for (int i = 0; i < kCodes.Length; ++i)
            {
                // A $CODE gets a single index shared by message and subject, so both texts reuse
                // the same V_n.
                int formatIndex = formatParams.Count;
                bool varFound = false;
                if (inMessage.Contains(kCodes[i]))
                {
                    varFound = true;
                    inMessage = inMessage.Replace(kCodes[i], "{" + formatIndex + "}");
                }
                if (inSubject.Contains(kCodes[i]))
                {
                    varFound = true;
                    inSubject = inSubject.Replace(kCodes[i], "{" + formatIndex + "}");
                }
                if (varFound)
                {
                    // Formatting here fills {0}/{1} in the table entry with the time and date
                    // patterns; entries without placeholders pass through unchanged.
                    vars += "string V_" + formatIndex + " = " + string.Format(kCodeStringValues[i], shortTime, shortDate) + ";\r\n";
                    formatParams.Add("V_" + formatIndex);
                }                
            }
            for (int i = 0; i < kFuncs.Length; ++i)
            {
                Regex re = new Regex(kFuncs[i] + "\\(\\\"(\\w*)\\\"\\)");
                // Function matches continue numbering after the code variables, and each match
                // gets its own index. The same call in message and subject therefore produces two
                // separate variables.
                int formatIndex = formatParams.Count;
                if (re.IsMatch(inMessage))
                {                    
                    for (Match m = re.Match(inMessage); m.Success; m = m.NextMatch())
                    {
                        vars += "string V_" + formatIndex + " = " + string.Format(kFuncsStringValues[i], m.Groups[1]) + ";\r\n";
                        formatParams.Add("V_" + formatIndex);
                        inMessage = inMessage.Replace(m.ToString(), "{" + formatIndex + "}");
                        formatIndex++;
                    }                    
                }
                if (re.IsMatch(inSubject))
                {
                    for (Match m = re.Match(inSubject); m.Success; m = m.NextMatch())
                    {
                        vars += "string V_" + formatIndex + " = " + string.Format(kFuncsStringValues[i], m.Groups[1]) + ";\r\n";
                        formatParams.Add("V_" + formatIndex);
                        inSubject = inSubject.Replace(m.ToString(), "{" + formatIndex + "}");
                        formatIndex++;
                    }
                }
            }

            string code = CodeHelper.SplitString(CodeHelper.FixString(inMessage));
            string subject = CodeHelper.SplitString(CodeHelper.FixString(inSubject));

            // Message and subject both receive the full parameter list; string.Format ignores
            // arguments a text does not reference.
            string formatParamList = string.Join(", ", formatParams.ToArray());

            // With no placeholders, the texts are emitted without a string.Format wrapper.
            if (formatParamList.Length > 0)
            {
                code = string.Format("string.Format({0}, {1})", code, formatParamList);
                subject = string.Format("string.Format({0}, {1})", subject, formatParamList);
            }
            else
            {
                code = string.Format("{0}", code);
                subject = string.Format("{0}", subject);
            }

            // The V_n declarations come first so subject and message can reference them.
            return string.Format("{0}\r\nstring subject = {1};\r\nstring message = {2};\r\n", vars, subject, code);            
        }

    }
}

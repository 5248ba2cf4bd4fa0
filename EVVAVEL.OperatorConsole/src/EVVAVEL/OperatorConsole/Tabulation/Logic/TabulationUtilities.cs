/*
 * Converts survey-client questions and answers into the tabulation's QuestionFormat and
 * AnswerFormat objects, and swaps updated questions into an existing list by ID. PopulateQuestion
 * handles a whole question and builds the answer list of a single-answer question through
 * PopulateAnswer. Each Populate method returns false and leaves its out value null when given null
 * input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    public class TabulationUtilities
    {

        public static bool PopulateQuestion(IQuestion inQuestion, out QuestionFormat outQuestionFormat)
        {
            bool bRes = false;
            outQuestionFormat = null;
            if (inQuestion != null)
            {
                // Only multi-answer and single-answer questions are converted; any other type
                // leaves outQuestionFormat null and returns false.
                switch (inQuestion.QuestionType)
	                   {
                        case SurveyToGo.ClientInterface.eQuestionType.MultiAnswer:
                        {
                            outQuestionFormat = new QuestionFormat();
                             outQuestionFormat.Text = inQuestion.Text;
                             outQuestionFormat.Type = eType.MultiSelect;
                             outQuestionFormat.ID = inQuestion.ID;
                             // Multi-select codes are keyed by each answer's VariableName and
                             // labelled with its ReviewText, not its Text.
                             foreach (IAnswer loAnswer in inQuestion.Answers)
                             {
                                 outQuestionFormat.AddCode(loAnswer.VariableName, loAnswer.ReviewText);
                             }
                             bRes = true;
                             break;
                        }
                        case SurveyToGo.ClientInterface.eQuestionType.SingleAnswer:
                        {
                            // Starts as an empty list so that a question whose Answers is null
                            // still gets a QuestionFormat with no answers; PopulateAnswer replaces
                            // it only when Answers exists.
                            List<AnswerFormat> loAnswers;
		                      loAnswers = new List<AnswerFormat>();
		                      if (inQuestion.Answers != null)
		                      {
			                      PopulateAnswer(inQuestion.Answers, out loAnswers);
		                      }

                              outQuestionFormat = new QuestionFormat(inQuestion.Text, inQuestion.VariableName, loAnswers);
                              outQuestionFormat.ID = inQuestion.ID;
		                      bRes = true;
		                      break;
                        }
		
	                   }
		



            }
            return bRes;
        }

        public static bool PopulateAnswer(IAnswers inAnswers, out List<AnswerFormat> outAnswersFormat)
        {
            Boolean bRes = false;
            outAnswersFormat = null;
            if (inAnswers != null)
            {
                // The cast to ICollection sizes the list up front, so inAnswers must implement
                // ICollection or the cast throws InvalidCastException.
                outAnswersFormat = new List<AnswerFormat>(((System.Collections.ICollection)inAnswers).Count);
                foreach (IAnswer loAnswer in inAnswers)
                {
                    // Each answer keeps its Text with its Coding cast to int, in the collection's
                    // order.
                    outAnswersFormat.Add(new AnswerFormat(loAnswer.Text, (int)loAnswer.Coding));
                }
                bRes = true;
            }
            return bRes;
        }

        public static bool PopulateAnswer(IAnswer inAnswer, out AnswerFormat outAnswerFormat)
        {
            Boolean bRes = false;
            outAnswerFormat = null;
            if (inAnswer != null)
            {
                outAnswerFormat = new AnswerFormat(inAnswer.Text, (int)inAnswer.Coding);                
                bRes = true;
            }
            return bRes;
        }

        public static bool FilterAnswerFromQuestions(QuestionFormat inNewQuestion, List<QuestionFormat> ioQuestions)
        {
            bool loResult = false;
            if (ioQuestions != null && inNewQuestion != null)
            {
                // Every entry whose ID matches is replaced, duplicates included; if none match,
                // the list is left unchanged and inNewQuestion is not added.
                for (int i = 0; i < ioQuestions.Count; i++)
                {
                    if (ioQuestions[i].ID == inNewQuestion.ID)
                    {
                        ioQuestions[i] = inNewQuestion;
                    }
                }
            }
            return loResult;
        }
    }
}

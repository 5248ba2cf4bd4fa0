/*
 * Builds a read-only flow diagram of a survey in a GoDiagram view. It draws one coloured node per
 * question, stacked down a column, plus Submit, Filter and Cancel end nodes, and then adds the
 * rule structure that the user-logic creator reports. Each question with an entrance condition
 * gets an "E" node on its left, and each question with jump rules gets a "J" node on its right.
 * Links are drawn from each question to its jump targets, or to the next question. Visualize must
 * run CreateNodes before CreateRulesNodes, because the rules step looks up nodes in mQuestionNodes
 * and mSpecialNodes.
 */
using System;
using System.Collections;
using System.Drawing;

using Northwoods.Go;
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.Builder.Diagram
{
	public class SurveyVisualizer
	{
		protected enum eNodeType
		{
			Question, 
			Chapter,
			Special,
		}

		protected enum eLinkType
		{
			EntranceNode,
			JumpNode,
			Jump,
		}

		protected enum eSpecialNodes
		{
			Submit,
			Filter,
			Cancel,
		}

		/// <summary>
		/// NodeInfo is a value type, so changing a copy taken out of an ArrayList does not change
		/// the stored entry. EnteranceNode and JumpNode stay null unless the question has an
		/// entrance condition or jump rules.
		/// </summary>
		protected struct NodeInfo
		{
			public eNodeType		Type;
			public Question			Question;
			public GoBasicNode		QuestionNode;
			public GoBasicNode		EnteranceNode;
			public GoBasicNode		JumpNode;
			public Point			Position;
			public int				ArrayIdx;
		}

		

		//SIZE PARAMETERS
		const int kPosXQuestion = 250;
		/// <summary>
		/// This is the vertical gap between question rows. For example, the question at idx 2 sits
		/// at y = 50 + 80 * 2 = 210.
		/// </summary>
		const int kOffsetY = 80;
		const int kOffsetEnterance = 80;
		const int kOffsetJump = 80;


		// MEMBERS
		private GoView				mGoView;
		private Survey				mCurrSurvey;
		private UserLogicCreator	mCurrUL;
	
		/// <summary>
		/// These hold boxed NodeInfo entries. Question entries are in the order of
		/// mCurrSurvey.Questions, so ArrayIdx is the index into this list.
		/// </summary>
		private ArrayList			mQuestionNodes;
		private ArrayList			mChapterNodes;
		private ArrayList			mSpecialNodes;
		// END MEMBERS

		public SurveyVisualizer(GoView inGoView, Survey inCurrSurvey, UserLogicCreator inCurrUL)
		{
			mGoView = inGoView;
			mCurrSurvey = inCurrSurvey;
			mCurrUL = inCurrUL;

			// The view receives a fresh, unmodified document here, before anything is drawn.
			InitDoc();
		}

		/// <summary>
		/// The cast holds because InitDoc always installs a StateChartDocument.
		/// </summary>
		protected StateChartDocument	Doc{get{return (StateChartDocument)mGoView.Document;}}

		#region GUI
		/// <summary>
		/// Question types not listed in the switch are drawn white.
		/// </summary>
		protected Color GetQuestionColor(Question inQuestion)
		{
			Color retColor = Color.White;
			switch(inQuestion.QuestionType)
			{
				case  eQuestionType.eqtNumeric:
					retColor = Color.LightBlue;
					break;
				case eQuestionType.eqtFreeText:
					retColor = System.Drawing.Color.LightGreen;
					break;
				case eQuestionType.eqtNoQuestion:
					retColor = Color.Orange;
					break;
				case eQuestionType.eqtMultiSelect:
					retColor = Color.LightSlateGray;
					break;
				case eQuestionType.eqtAmerican:
					retColor = Color.LightSalmon;
					break;
			}
			return retColor;
		}
		#endregion

		#region PRIVATE_METHODS-CONCRETE_IMPLEMENTATION
		protected void InitDoc()
		{
			// Links created through the view are Transition objects, which is what CreateBasicLink
			// relies on when it casts to Transition to reach MidLabel.
			mGoView.NewLinkClass = typeof(Transition);

			StateChartDocument newDoc = new StateChartDocument();
			//Need AllowEdit = false so that ShadowedCopy() doesn't copy nodes!
			newDoc.AllowEdit = false;
			newDoc.AllowLink = false;

			mGoView.Document = newDoc;
			// The undo manager is attached after the document is assigned to the view, so later
			// node creation is recorded as undoable transactions.
			newDoc.UndoManager = new GoUndoManager();

			// The document is marked unmodified, so the freshly built document does not start out
			// flagged as changed.
			newDoc.IsModified = false;
		}
		
		protected GoBasicNode CreateNode(string inNodeText, Point inPoint, Color inColor)
		{
			GoBasicNode newNode = null;
			// Each node is created inside its own transaction, so it appears in undo history as
			// one "added state node" step.
			mGoView.StartTransaction();
			try
			{
				newNode = (GoBasicNode)Doc.NewNode(-1, -1, inNodeText, inPoint);
				newNode.Shadowed = true;
				StateChartDocument.SetColor(newNode, inColor);
			}
			catch (Exception e)
			{
				e.ToString();
			}
			mGoView.FinishTransaction("added state node");

			return newNode;
		}


		/// <summary>
		/// The link type decides which of the two NodeInfos' nodes are joined. EntranceNode and
		/// JumpNode both use only inFrom. Jump leaves from inFrom's J node if it has one, and
		/// enters inTo's E node if it has one.
		/// </summary>
		protected void CreateLink(eLinkType inType, NodeInfo inFrom, NodeInfo inTo, 
								  string inText, Color inLineColor)
		{
			GoBasicNode fromNode = inFrom.QuestionNode;
			GoBasicNode toNode = inFrom.QuestionNode;

			switch(inType)
			{
				case(eLinkType.EntranceNode):
				{
					fromNode = inFrom.EnteranceNode;
					toNode = inFrom.QuestionNode;
					break;
				}
				case(eLinkType.JumpNode):
				{
					fromNode = inFrom.QuestionNode;
					toNode = inFrom.JumpNode;
					break;
				}
				case(eLinkType.Jump):
				{
					fromNode = inFrom.JumpNode != null ? inFrom.JumpNode : inFrom.QuestionNode;
					// Entrance nodes are created for every question before any jump is processed,
					// so a jump to a later question lands on its E node whenever that node exists.
					toNode = inTo.EnteranceNode != null ? inTo.EnteranceNode : inTo.QuestionNode;
					break;				
				}
			}

			CreateBasicLink(fromNode, toNode, inText, inLineColor);
		}

		protected void CreateBasicLink(GoBasicNode inFrom, GoBasicNode inTo, string inText, Color inLineColor)
		{
			// Labels use a small black 7-point font, so long condition texts stay compact on the
			// link.
			IGoLink newLink = mGoView.CreateLink(inFrom.Port, inTo.Port);
			StateChartDocument.SetColor((GoObject)newLink, inLineColor);
			GoObject label = ((Transition)newLink).MidLabel;
			((GoText)label).Text = inText;
			((GoText)label).TextColor = Color.Black;
			((GoText)label).FontSize = 7;
		}
		#endregion

		#region PUBLIC METHODS
		protected void CreateNodes()
		{
			int idx = 0;
			mQuestionNodes = new ArrayList();
			Point nextPoint = new Point(0,0);
			NodeInfo newNodeInfo;
			foreach(Question quest in mCurrSurvey.Questions)
			{				
				newNodeInfo = new NodeInfo();
				newNodeInfo.Type = eNodeType.Question;
				newNodeInfo.ArrayIdx = idx;
				newNodeInfo.Question = quest;
				// All questions share the x column 250 and are spaced 80 apart vertically,
				// starting at y 50.
				newNodeInfo.Position = new Point(kPosXQuestion, 50 + kOffsetY * idx);				
				// The label shows mIndex plus one. For example, mIndex 0 is displayed as "(1) "
				// followed by the question text.
				newNodeInfo.QuestionNode = CreateNode("("+(quest.mIndex+1)+") "+quest.mText, newNodeInfo.Position,
													  GetQuestionColor(quest));
				
				mQuestionNodes.Add(newNodeInfo);
				nextPoint = newNodeInfo.Position;
				idx++;
			}

			// Create Special Nodes

			// Submit
			mSpecialNodes = new ArrayList();
			// Submit goes one row below the last question. With three questions, that is y = 210 +
			// 80 = 290, and it stays at (0, 80) if the survey has none.
			nextPoint.Y += kOffsetY;
			NodeInfo submit = new NodeInfo();
			submit.Position = nextPoint;
			submit.Type = eNodeType.Special;
			submit.QuestionNode = CreateNode("Submit", submit.Position, Color.Gold);
			// The special nodes are added in the order Submit, Filter, Cancel, so the
			// eSpecialNodes values 0, 1 and 2 index this list directly.
			mSpecialNodes.Add(submit);

			// Filter
			System.Drawing.RectangleF bounds = submit.QuestionNode.Bounds;
			// Filter goes on the same row as Submit, 80 to the right of Submit's right edge, and
			// Cancel is placed the same way relative to Filter.
			nextPoint.X = (int)bounds.Right + kOffsetJump;
			NodeInfo filter = new NodeInfo();
			filter.Position = nextPoint;
			filter.Type = eNodeType.Special;
			filter.QuestionNode = CreateNode("Filter", filter.Position, Color.Honeydew);	
			mSpecialNodes.Add(filter);

			// Cancel
			System.Drawing.RectangleF filterRect = filter.QuestionNode.Bounds;
			nextPoint.X = (int)filterRect.Right + kOffsetJump;
			NodeInfo cancel = new NodeInfo();
			cancel.Position = nextPoint;
			cancel.Type = eNodeType.Special;
			cancel.QuestionNode = CreateNode("Cancel", cancel.Position, Color.Red);	
			mSpecialNodes.Add(cancel);
		}

		protected void CreateRulesNodes()
		{
			// Handle Entrances First
			NodeInfo questInfo;
			for(int i = 0; i < mQuestionNodes.Count ; i++)
			{
				questInfo = (NodeInfo)mQuestionNodes[i];
				CreateEnteranceNode(ref questInfo);
				// The modified struct copy must be written back, or the new EnteranceNode is lost.
				// The same applies to JumpNode in the second loop.
				mQuestionNodes[i] = questInfo;
			}
			
			// Handle Jumps second
			for(int i = 0; i < mQuestionNodes.Count ; i++)
			{
				questInfo = (NodeInfo)mQuestionNodes[i];
				CreateJumpNode(ref questInfo);
				mQuestionNodes[i] = questInfo;
			}
		}

		private void CreateJumpNode(ref NodeInfo ioQuestInfo)
		{
			// The J node is placed 80 right of the question node's right edge, on the same row.
			// Then one orange link is drawn per condition, labelled with the condition text, plus
			// one link labelled "default".
			JumpInfo jumpInfo = mCurrUL.GetJump(ioQuestInfo.Question.mIdx);
			if(jumpInfo != null)
			{		
				System.Drawing.RectangleF questBounds = ioQuestInfo.QuestionNode.Bounds;
				Point jumpPos = new Point((int)questBounds.Right + kOffsetJump, ioQuestInfo.Position.Y);				
				ioQuestInfo.JumpNode = CreateNode("J", jumpPos, Color.Orange);
				CreateLink(eLinkType.JumpNode, ioQuestInfo, ioQuestInfo, string.Empty, 
						   Color.Orange);

				foreach(JumpInfo.JumpCondition condition in jumpInfo.conditions)
				{
					HandleJumpResult(condition.jump, ioQuestInfo, condition.condition.Text,
								     condition.idx);
				}
				HandleJumpResult(jumpInfo.defJump, ioQuestInfo, "default", jumpInfo.defIdx);
			}
			else
			{
				NodeInfo intToNode;
				// Questions without jump rules get an unlabelled grey link to the next question in
				// list order. The last question links to the Submit node instead.
				if(ioQuestInfo.ArrayIdx != mQuestionNodes.Count - 1)
					intToNode = (NodeInfo)mQuestionNodes[ioQuestInfo.ArrayIdx + 1];
				else
					intToNode = (NodeInfo)mSpecialNodes[0];

				CreateLink(eLinkType.Jump, ioQuestInfo, intToNode, string.Empty, 
						   Color.LightSlateGray);
			}
		}

		private void CreateEnteranceNode(ref NodeInfo ioQuestInfo)
		{
			string condition = mCurrUL.GetCondition(ioQuestInfo.Question.mIdx);
			if(condition != null)
			{				
				System.Drawing.RectangleF questBounds = ioQuestInfo.QuestionNode.Bounds;
				// The E node is placed 80 left of the question node's left edge, and its link into
				// the question is labelled with the condition text.
				Point enterancePos = new Point((int)questBounds.Left - kOffsetEnterance, ioQuestInfo.Position.Y);				
				ioQuestInfo.EnteranceNode = CreateNode("E", enterancePos, Color.LightBlue);
				CreateLink(eLinkType.EntranceNode, ioQuestInfo, ioQuestInfo, condition, 
						   Color.LightBlue);
			}
		}

		protected void HandleJumpResult(eJumpQuestionResult inJump, 
										NodeInfo inFrom, string inJumpText,
										int inToIdx)
		{
			NodeInfo toNode = inFrom;

			switch(inJump)
			{
				case(eJumpQuestionResult.ejqrNext):
				case(eJumpQuestionResult.ejqrNone):
				{
					// Next and None both fall through to the following question in list order, or
					// to Submit when inFrom is the last question.
					if(inFrom.ArrayIdx != mQuestionNodes.Count - 1)
						toNode = (NodeInfo)mQuestionNodes[inFrom.ArrayIdx + 1];
					else
						toNode = (NodeInfo)mSpecialNodes[(int)eSpecialNodes.Submit];
					break;
				}
				case(eJumpQuestionResult.ejqrIndex):
				{
					// inToIdx is treated as one-based. For example, a target of 3 selects
					// mQuestionNodes[2].
					toNode = (NodeInfo)mQuestionNodes[inToIdx - 1];
					break;
				}
				case(eJumpQuestionResult.ejqrSubmit):
				{
					toNode = (NodeInfo)mSpecialNodes[(int)eSpecialNodes.Submit];
					break;
				}
				case(eJumpQuestionResult.ejqrFilter):
				{
					toNode = (NodeInfo)mSpecialNodes[(int)eSpecialNodes.Filter];
					break;
				}
				case(eJumpQuestionResult.ejqrCancel):
				{
					toNode = (NodeInfo)mSpecialNodes[(int)eSpecialNodes.Cancel];
					break;
				}
			}					
			CreateLink(eLinkType.Jump, inFrom, toNode, inJumpText, Color.Orange);
		}

		public void Visualize()
		{
			// Rule links need every question and special node to exist first, because a jump can
			// target any of them.
			CreateNodes();	
			CreateRulesNodes();
		}
		#endregion

	}
}

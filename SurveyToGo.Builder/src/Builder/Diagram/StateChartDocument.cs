using System;
using System.Drawing;
using Northwoods.Go;

namespace SurveyToGo.Builder.Diagram
{
    /// <summary>
    /// The flow diagram's document: its nodes are the survey's questions and special stops,
    /// coloured by kind.
    /// </summary>
    public class StateChartDocument : GoDocument
    {
        /// <summary>
        /// Adds a node with inText at inLocation (inID and inKind are not used by the designer).
        /// </summary>
        public GoObject NewNode(int inID, int inKind, string inText, Point inLocation)
        {
            GoBasicNode lNode = new GoBasicNode();
            lNode.Text = inText;
            lNode.Location = inLocation;
            Add(lNode);
            return lNode;
        }

        public static void SetColor(GoObject inObject, Color inColor)
        {
            inObject.Color = inColor;
        }
    }

    /// <summary>
    /// A link of the flow diagram: a rule from one node to another, named by its MidLabel.
    /// </summary>
    public class Transition : GoLink
    {
    }
}

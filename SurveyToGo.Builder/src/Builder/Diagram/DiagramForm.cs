using System;
using System.Windows.Forms;
using Northwoods.Go;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Diagram
{
    /// <summary>
    /// The survey's flow: its questions and the rules that lead in and out of them, drawn by
    /// SurveyVisualizer.
    /// </summary>
    public class DiagramForm : Form
    {
        public DiagramForm(SurveyEngine inEngine)
        {
            ClientSize = new System.Drawing.Size(820, 560);
            GoView lView = new GoView();
            lView.Dock = DockStyle.Fill;
            Controls.Add(lView);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Flow Diagram - " + inEngine.Survey.mName;
            new SurveyVisualizer(lView, inEngine.Survey, inEngine.UserLogic).Visualize();
        }
    }
}

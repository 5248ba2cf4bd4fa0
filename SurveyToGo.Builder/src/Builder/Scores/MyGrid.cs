/*
 * Grid with group headers whose rows are typed as DataRowView items.
 */
using SurveyToGo.ControlLib;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.Scores
{
    class MyGrid : GroupHeaderDataGridView<System.Data.DataRowView>
    {
        public MyGrid()
        {

        }
    }
}

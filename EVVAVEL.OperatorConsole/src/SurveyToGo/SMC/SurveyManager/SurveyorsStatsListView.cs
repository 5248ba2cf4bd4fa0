/*
 * Lists how many results each surveyor has for one survey, in a details view. Init sets up the
 * columns and fills the list. RefreshSurveyorsList rebuilds the rows from a table that
 * CreateSummarySurveyorData builds by counting the survey's execution data per surveyor. Errors in
 * either method are shown in a message box instead of being passed on.
 */
using System;
using System.Data;

using System.Windows.Forms;
using SurveyToGo.SMC.UI;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;

namespace SurveyToGo.SMC.SurveyManager
{
  public class SurveyorsStatsListView : ListView
  {
    private FolderSurveyNode mSurveyNode;

    public SurveyorsStatsListView(FolderSurveyNode inSurveyNode)
    {
      mSurveyNode = inSurveyNode;
    }


    public void Init()
    {
      try
      {
        Dock = DockStyle.Fill;
        View = System.Windows.Forms.View.Details;

        MultiSelect = false;

        Columns.Clear();
        Columns.Add("Surveyor Name", 150, HorizontalAlignment.Left);
        Columns.Add("Completed", 100, HorizontalAlignment.Left);

        RefreshSurveyorsList();
      }
      catch (Exception exc)
      {
        MessageBox.Show("Exception accured in SurveyorsStatsListView::Init() \n" + exc.Message + "\n", "SurveyToGo Management Console Error");
      }
    }

    public void RefreshSurveyorsList()
    {

      try
      {

        // EndUpdate sits in the finally block, so drawing resumes even when loading fails partway.
        BeginUpdate();
        Items.Clear();


        // A value of -1 sets no upload-date limit, so all results are counted.
        DataTable surveyorsData = CreateSummarySurveyorData(-1);
                
        foreach (System.Data.DataRow dRow in surveyorsData.Rows)
        {
          Items.Add(new SurveyorsStatsListViewItem(dRow));
        }
      }
      catch (Exception exc)
      {

        MessageBox.Show("Exception accured in SurveyorsStatsListView::RefreshSurveyorsList()\n" + exc.Message + "\n", "SurveyToGo Management Console Error");
      }
      finally
      {
        EndUpdate();
      }

    }


    private DataTable CreateSummarySurveyorData(int inDays)
    {
      DataTable respDT = new DataTable("Results");

      CreateColumn(ref respDT, "Surveyor", "System.String");
      CreateColumn(ref respDT, "Results", "System.Int32");
      CreateColumn(ref respDT, "Filtered", "System.Int32");
      

      // With no survey instance, an empty table with just the three columns is returned.
      if (mSurveyNode.Instance != null)
      {
        DataRow colRow = null;

        ISTGAPI api = mSurveyNode.STGApiConn;
        ISurveyFilter surveyFilter = (ISurveyFilter)api.CreateFilter(eFilterType.eftSurvey);
        IResultFilter resultFilter = (IResultFilter)api.CreateFilter(eFilterType.eftResults);

        surveyFilter.SurveyIDs = new Guid[] { mSurveyNode.Survey.ID };

        if (inDays > 0)
        {
          // The range covers whole days; for 7 it runs from midnight seven days ago to the last
          // millisecond of today.
          DateTime uploadDateEnd = DateTime.Today.AddDays(1).AddMilliseconds(-1);
          DateTime uploadStart = DateTime.Today.AddDays(-inDays);

          resultFilter.UploadDateStart = uploadStart;
          resultFilter.UploadDateEnd = uploadDateEnd;
        }

        DataTable mTempSurveyorsSummaryData = api.GetSubjectExecutionData(surveyFilter, resultFilter);
        System.Collections.Generic.Dictionary<string, int> dict = new System.Collections.Generic.Dictionary<string, int>();

        string colName = "";
        int count = 0;
        int index = 0;
        foreach (DataRow row in mTempSurveyorsSummaryData.Rows)
        {
          // Column 3 of the execution data supplies the value grouped under Surveyor.
          colName = (string)row[3];
          if (!dict.ContainsKey(colName))
          {
            colRow = respDT.NewRow();
            colRow["Surveyor"] = colName;
            colRow["Results"] = 0;
            colRow["Filtered"] = 0;
            respDT.Rows.Add(colRow);
            // count equals the number of rows added so far, so it is the new row's position, and
            // the dictionary maps each name to that position. For names A, B, A the table ends
            // with A = 2 and B = 1.
            index = count;

            dict.Add(colName, index);
            count++;
          }
          else
          {
            index = dict[colName];
          }
          // Only Results is incremented; Filtered stays 0 in every row.
          string columnName = "Results";
          int current = (int)respDT.Rows[index][columnName];
          current++;
          respDT.Rows[index][columnName] = current;
          
        }

      }

      return respDT;

    }

    private void CreateColumn(ref DataTable inTable, string inName, string inType)
    {
      DataColumn col = new DataColumn();
      // Types are resolved by name with Type.GetType, so the name must be fully qualified, as
      // "System.Int32" is.
      col.DataType = Type.GetType(inType);
      col.ColumnName = inName;

      inTable.Columns.Add(col);
    }
  }
}

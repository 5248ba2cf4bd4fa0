/*
 * Holds the selection used to query tasks: a customer, a project, a round and a month. Each is a
 * plain get/set property with no checks linking one to another.
 */
using ALVATRA;
using System;
using SPSGWrap;
using STG.CommonControls.UI;
using EVVAVEL.OperatorConsole.Tasks;
using EVVAVEL.OperatorConsole.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Instances;
using System.Windows.Forms;

namespace TaskDemo
{
    internal class TasksQueryInfo
    {        
        private SOClient mCustomer;
        private SOProject mProject;
        private IRound mRound;
        private DateTime mMonth;

        public SOClient Customer
        {
            get
            {
                return this.mCustomer;
            }

            set
            {
                this.mCustomer = value;
            }
        }

        public SOProject Project
        {
            get
            {
                return this.mProject;
            }

            set
            {
                this.mProject = value;
            }
        }

        public IRound Round
        {
            get
            {
                return this.mRound;
            }

            set
            {
                this.mRound = value;
            }
        }

        public DateTime Month
        {
            get
            {
                return this.mMonth;
            }

            set
            {
                this.mMonth = value;
            }
        }    

        public TasksQueryInfo()
        {            
            // Month starts at DateTime.MinValue while the three references start null, so a caller
            // can test for MinValue to see that no month was set.
            this.mMonth = DateTime.MinValue;
        }
    }
}

/*
 * Holds, as a lazily created single instance, the current user's assignings and two lookup tables
 * built from them: instance ID to survey ID, and survey ID to instance ID. The list and both
 * tables are built on first read and rebuilt after Reload clears them. Only assignings whose user
 * and organisation match Clients and that can execute enter the tables. DecreaseExecutings passes
 * subjects to every assigning and then calls Update.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using SurveyToGo.Logic;
using System.Windows.Forms;
using SurveyToGo.WebServices;

namespace SurveyToGo.Pocket.ExtraTools
{
    public class AssigningMgr
    {
        private static AssigningMgr sThis;

        protected Assignings mAssignings;
        protected Dictionary<Guid, decimal> mSurveyorSurveys;
        protected Dictionary<decimal, Guid> mSurveyorInstances;

        private AssigningMgr()
        {}

        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        public static AssigningMgr Manager
        {
            get
            {
                if (sThis == null)
                {
                    sThis = new AssigningMgr();
                }

                return sThis;
            }
        }

        public Assignings Assignings
        {
            get
            {
                // Reading this while the list is null also rebuilds both lookup tables.
                if (mAssignings == null)
                {
                    LoadSurveryorInstances();
                }
                return mAssignings;
            }
        }

        protected Dictionary<decimal, Guid> SurveyorInstances
        {
            get
            {
                if (mSurveyorInstances == null)
                {
                    BuildAssiningList();
                }
                return mSurveyorInstances; 
            }
        }

        protected Dictionary<Guid, decimal> SurveyorSurveys
        {
            get
            {
                if (mSurveyorSurveys == null)
                {
                    BuildAssiningList();
                }
                return mSurveyorSurveys; 
            }
        }

        /// <summary>
        /// load the SurveyorInstances list
        /// </summary>
        protected void LoadSurveryorInstances()
        {
            LoadAssigningFromFile();
            BuildAssiningList();
        }

        protected void LoadAssigningFromFile()
        {
            // Update keeps no assignings, so the list starts empty; it must be set before
            // BuildAssiningList reads Assignings, or the getter loads again without end.
            mAssignings = new Assignings();
        }

        /// <summary>
        /// Rebuilds both tables from scratch, and the first matching assigning wins when keys
        /// repeat. For example, if survey S has instance 5 and then instance 7, S maps to 5, while
        /// both 5 and 7 map to S.
        /// </summary>
        protected void BuildAssiningList()
        {
            mSurveyorInstances = new Dictionary<decimal, Guid>(Assignings.Count);
            mSurveyorSurveys = new Dictionary<Guid, decimal>(Assignings.Count);
            foreach (Assigning inAssigning in Assignings)
            {
                if ((inAssigning.UserID == Clients.UserID) && (inAssigning.OrgID == Clients.OrgID) &&
                    inAssigning.CanExecute)
                {
                    if (!mSurveyorInstances.ContainsKey(inAssigning.InstanceID))
                    {
                        mSurveyorInstances.Add(inAssigning.InstanceID, inAssigning.SurveyID);
                    }
                    if (!mSurveyorSurveys.ContainsKey(inAssigning.SurveyID))
                    {
                        mSurveyorSurveys.Add(inAssigning.SurveyID, inAssigning.InstanceID);
                    }
                }
            }
        }

        public Guid GetSurveyIdByInstanceId(decimal inInstanceID)
        {
            Guid assVal = Guid.Empty;
            if (SurveyorInstances.ContainsKey(inInstanceID))
            {
                assVal = SurveyorInstances[inInstanceID];
            }
            return assVal;
        }

        public decimal GetInstanceIdBySurveyId(Guid inSurveyID)
        {
            // -1 marks a survey with no matching assigning, as Guid.Empty does in
            // GetSurveyIdByInstanceId.
            decimal assVal = -1;
            if (SurveyorSurveys.ContainsKey(inSurveyID))
            {
                assVal = SurveyorSurveys[inSurveyID];
            }
            return assVal;
        }

        /// <summary>
        /// True only for surveys that passed the user, organisation and CanExecute filter.
        /// </summary>
        public bool IsSurveyAssigned(Guid inSurveyID)
        {
            return SurveyorSurveys.ContainsKey(inSurveyID);
        }


        /// <summary>
        /// Only clears state. The tables, and with inFromFile the assigning list too, are rebuilt
        /// on their next read.
        /// </summary>
        public void Reload(bool inFromFile)
        {
            mSurveyorInstances = null;
            mSurveyorSurveys = null;
            if (inFromFile)
            {
                mAssignings = null;
            }
        }

        public void Update(DataSet inPackageDS)
        {
        }

        public void DecreaseExecutings(Subject inSubject)
        {
            // Wraps the single subject in a Subjects list keyed by its own survey, surveyor and
            // instance, so both overloads share one path.
            Subjects inSubjects = new Subjects(inSubject.mSurveyID, inSubject.mSurveyorID, inSubject.InstanceID);
            inSubjects.Add(inSubject);
            DecreaseExecutings(inSubjects);
        }

        public void DecreaseExecutings(Subjects inSubjects)
        {
            foreach (Assigning inAssigning in Assignings)
            {
                inAssigning.DecreaseExecutings(inSubjects);
            }
            AssigningMgr.Manager.Update(null);
        }
    }
}

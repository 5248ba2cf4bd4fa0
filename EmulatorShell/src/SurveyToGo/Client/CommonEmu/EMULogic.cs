/*
 * Keeps bucket (quota) targets per survey in a dictionary keyed by survey ID, whose inner
 * dictionaries are keyed by bucket ID. UpdateTargets makes sure a survey has an inner dictionary
 * and has BucketMgr.Manager fill it, and GetTarget reads that dictionary back. InitBuckets builds
 * one bucket per survey bucket name, takes target and current counts from such a dictionary, and
 * hands the whole set to the manager.
 */
using System;
using System.Collections.Generic;
using STG = SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Logic;

namespace SurveyToGo.Client.CommonEmu
{
    public class EMULogic
    {
        public static Dictionary<int, STG::BucketMgr.EmuBucketInfo> GetTarget(System.Guid inSurveyID, Dictionary<Guid, Dictionary<int, SurveyToGo.Pocket.ExtraTools.BucketMgr.EmuBucketInfo>> inTargets)
        {
            Dictionary<int, STG::BucketMgr.EmuBucketInfo> theOutTarget = null;

            // TryGetValue leaves theOutTarget null when the survey has no entry, so the result is
            // null until UpdateTargets has added one.
            inTargets.TryGetValue(inSurveyID, out theOutTarget);
            return theOutTarget;
        }

        public static void UpdateTargets(System.Guid inSurveyID, Dictionary<Guid, Dictionary<int, SurveyToGo.Pocket.ExtraTools.BucketMgr.EmuBucketInfo>> ioTargets)
        {
            Dictionary<int, STG::BucketMgr.EmuBucketInfo> theTargets;

            // The empty dictionary is stored before the manager call so that the manager fills the
            // instance held in ioTargets, and later calls reuse it.
            if ( !ioTargets.TryGetValue(inSurveyID, out theTargets) ) 
            {
                theTargets = new Dictionary<int,STG::BucketMgr.EmuBucketInfo>();
                ioTargets.Add(inSurveyID, theTargets);
            }
            STG::BucketMgr.Manager.GetUpdatedBucketTargets (theTargets);
        }

        public static void InitBuckets(Survey inSurvey, Dictionary<int, STG::BucketMgr.EmuBucketInfo> inSavedQuotas, decimal inInstanceID)
        {
            Buckets thebuckets = new Buckets();


            // Every bucket name gets its own bucket for this instance, with exceed count 0 and
            // Cancel (the interview starts again) as the action on exceeding.
            foreach (SurveyToGo.Logic.BucketName bucketname in inSurvey.BucketNames)
            {
                Bucket thebucket = new Bucket();
                thebucket.BucketID = bucketname.BucketID;
                thebucket.CountExceed = 0;
                thebucket.ExceedAction = Bucket.ExceedActionType.Cancel;

                // With no saved quotas, or none for this bucket ID, the bucket gets target 1000
                // and current 0; saved Target 50 and Current 12 give 50 and 12 instead.
                if (inSavedQuotas != null &&
                    inSavedQuotas.ContainsKey(bucketname.BucketID))
                {
                    STG::BucketMgr.EmuBucketInfo quotaMeter = inSavedQuotas[bucketname.BucketID];
                    thebucket.CountTarget = quotaMeter.Target;
                    thebucket.CountCurr = quotaMeter.Current;
                }
                else
                {
                    thebucket.CountTarget = 1000;
                    thebucket.CountCurr = 0;
                }

                thebucket.InstanceID = inInstanceID;
                thebucket.SurveyID = inSurvey.ID;
                thebucket.UserID = SurveyToGo.WebServices.Clients.UserID;
                thebuckets.Add( thebucket );
            }

            STG::BucketMgr.Manager.SetBuckets(thebuckets);

        }
    }
}

/*
 * Wraps a round record from the DBMain web service behind IRound. Property setters only change the
 * local wire object; nothing reaches the server until Update sends the edited fields. GetSurveyIDs
 * and OpenRound call the service by the round's ID, and each service call's result description is
 * discarded.
 */
using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
    internal class RoundImpl : BaseObject, IRound
    {
        private RoundWire mRoundWire;

        public RoundImpl(BaseObject inObj, RoundWire inRound) : base(inObj) 
        {
            mRoundWire = inRound;
        }

        #region public interface
        public int ID{get{ return mRoundWire.ID;}}

        public string Name		
		{
			get{return mRoundWire.Name;}
			set{mRoundWire.Name = value;}
		}

		public string Description         
		{
			get{return mRoundWire.Description;}
			set{mRoundWire.Description = value;}
		}

		public DateTime Start             
		{
			get{return mRoundWire.Start;}
			set{mRoundWire.Start = value;}
		}

		public DateTime End               
		{
			get{return mRoundWire.End;}
			set{mRoundWire.End = value;}
		}

        public bool IsOpen                
        {
            get{return mRoundWire.IsOpen;}
			set{mRoundWire.IsOpen = value;}
        }

		public string ExtRefNum           
		{
			get{return mRoundWire.ExtRefNum;}
			set{mRoundWire.ExtRefNum = value;}
		}
 		
        /// <summary>
        /// Read-only here; the stored value is still sent back unchanged by Update.
        /// </summary>
        public int Flags { get { return mRoundWire.Falgs; } }


        // Returns the IDs of the surveys that are in this Round.
		public Guid[] GetSurveyIDs()
		{
            string resultDescription;

			// Only the returned ID array is passed on; the result description is dropped.
			return Provider.DBMainService.GetSurveysRound(ID,out resultDescription);
		}

        public void OpenRound()
        {
            string resultDescription = string.Empty;

            // Uses the current ExtRefNum, so a value assigned beforehand is the one sent.
            Provider.DBMainService.OpenRound(ID, ExtRefNum, out resultDescription);
        }

		public void Update()
		{
            string resultDescription = string.Empty;

            // Sends all editable fields in one call, taking flags straight from the wire.
            Provider.DBMainService.UpdateRound(ID, Name, Description, Start, End, mRoundWire.Falgs, out resultDescription);
		}
        #endregion
    } // end of RoundImpl
}

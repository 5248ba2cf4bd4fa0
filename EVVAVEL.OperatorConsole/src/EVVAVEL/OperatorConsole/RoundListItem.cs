/*
 * Wraps a round so that anything displaying it through ToString shows the round's name, while
 * Round still gives back the wrapped object for later use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;


namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for Round List Item.
    /// </summary>
    public class RoundListItem
    {
        private IRound mRound;
        public RoundListItem(IRound inRound)
        {
            mRound = inRound;
        }

        /// <summary>
        /// Returns the name as stored, with no formatting added.
        /// </summary>
        public override string ToString()
        {
            return mRound.Name;
        }

        public IRound Round
        {
            get { return mRound; }
        }                
    }
}

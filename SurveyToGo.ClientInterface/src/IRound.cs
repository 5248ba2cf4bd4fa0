/*
 * A named round with a settable date range and external reference, a read-only ID, flags and open
 * state, and calls to list its survey IDs, open it and update it.
 */
using System;

namespace SurveyToGo.ClientInterface
{
    public interface IRound
    {
        int ID { get; }
        string Name { get; set; }
        string Description { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        bool IsOpen { get; }
        string ExtRefNum { get; set; }
        int Flags { get; }
        Guid[] GetSurveyIDs();
        void OpenRound();
        void Update();
    }
}

/*
 * Declares an event-kind enum and a listener interface whose callbacks take a port name for open,
 * close and received-data progress.
 */
using System;
using System.IO.Ports;

namespace SurveyToGo.Pocket
{
    public enum eEventType
    {
        Open,
        Close,
        Progress
    }
    interface ICOMListener
    {
        void Open(string inPort);
        void Close(string inPort);
        void DataRecieved(string inPort, int inTotalCounter, bool inReading);
    }
}

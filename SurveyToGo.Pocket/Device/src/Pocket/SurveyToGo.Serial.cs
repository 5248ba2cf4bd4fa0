/*
 * Event data for serial events: an eEventType value, a name, a position and a Reading flag.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket 
{
  internal class SerialEventArgs : EventArgs
  {
    public eEventType EventType;
    public string Name;
    public int Position;
    public bool Reading;

    public SerialEventArgs()
    {
    }
  }
}

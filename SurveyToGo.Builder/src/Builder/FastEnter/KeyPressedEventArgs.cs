/*
 * Carries one hot-key press: the modifier and key taken from the message, the registration ID, and
 * a command name that KeyboardHook fills in from its ID map before it passes the event on.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder.FastEnter
{
  public class KeyPressedEventArgs : EventArgs
  {
    private eModifierKeys _modifier;
    private Keys _key;
    private int mID;
    private string mCmdName;

    internal KeyPressedEventArgs(eModifierKeys modifier, Keys key, int inID)
    {
      _modifier = modifier;
      _key = key;
      mID = inID;
    }

    public eModifierKeys Modifier
    {
      get { return _modifier; }
    }

    public Keys Key
    {
      get { return _key; }
    }

    public int ID
    {
      get { return mID; }
    }

    public string CmdName
    {
      get { return mCmdName; }
      set { mCmdName = value; }
    }

  }
}

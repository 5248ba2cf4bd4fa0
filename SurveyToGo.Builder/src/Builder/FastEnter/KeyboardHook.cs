/*
 * Registers hot keys through user32 and raises KeyPressed with the command name each key was
 * registered under. A private native window receives WM_HOTKEY messages, decodes the key and
 * modifier, and raises its own event. The outer hook looks up the command name by ID and raises
 * the event again. IDs are issued in order starting at 1, so Dispose unregisters them by counting
 * down before it destroys the window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SurveyToGo.Builder.FastEnter
{
  public sealed class KeyboardHook : IDisposable
  {
    [DllImport("user32.dll")]
    private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);
    [DllImport("user32.dll")]
    private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    private class Window : NativeWindow, IDisposable
    {
      private static int WM_HOTKEY = 0x0312;

      public Window()
      {
        this.CreateHandle(new CreateParams());
      }

      protected override void WndProc(ref Message m)
      {
        base.WndProc(ref m);

        if (m.Msg == WM_HOTKEY)
        {
          // The high word of LParam holds the virtual key and the low word holds the modifier
          // flags.
          Keys key = (Keys)(((int)m.LParam >> 16) & 0xFFFF);
          eModifierKeys modifier = (eModifierKeys)(uint)((int)m.LParam & 0xFFFF);

          if (KeyPressed != null)
            KeyPressed(this, new KeyPressedEventArgs(modifier, key, (int)m.WParam));
        }
      }

      public event EventHandler<KeyPressedEventArgs> KeyPressed;
      #region IDisposable Members

      public void Dispose()
      {
        this.DestroyHandle();
      }
      #endregion
    }

    private Window _window = new Window();
    private int _currentId;

    private Dictionary<int, string> mCmdName = new Dictionary<int, string>();

    public KeyboardHook()
    {
      // register the event of the inner native window.
      _window.KeyPressed += delegate(object sender, KeyPressedEventArgs args)
      {
        // Presses whose ID has no stored command name are dropped.
        if (mCmdName.ContainsKey(args.ID))
        {
          args.CmdName = mCmdName[args.ID];
          if (KeyPressed != null)
            KeyPressed(this, args);
        }
      };
    }

    public void RegisterHotKey(eModifierKeys modifier, Keys key, string inCommandName)
    {
      // The ID goes up before the call, so a failed registration still uses up its ID, and no name
      // is stored for it.
      _currentId = _currentId + 1;

      if (!RegisterHotKey(_window.Handle, _currentId, (uint)modifier, (uint)key))
        throw new InvalidOperationException("Couldn’t register the hot key.");

      mCmdName.Add(_currentId, inCommandName);
    }

    public event EventHandler<KeyPressedEventArgs> KeyPressed;

    #region IDisposable Members

    public void Dispose()
    {
      for (int i = _currentId; i > 0; i--)
      {
        UnregisterHotKey(_window.Handle, i);
      }
      _window.Dispose();
    }

    #endregion
  }
}

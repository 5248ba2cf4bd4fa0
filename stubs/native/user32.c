/*
 * Stand-in for the Windows user32 calls that the suite makes, for running under Mono on Linux.
 * Mono's <dllmap> in a program's .exe.config points "user32.dll" here.
 * Only the calls that stop a job are here, each doing the plain thing.
 */

/* No other windows to switch between: the emulator's own window is already shown by WinForms,
   so switching to it does nothing. */
void SwitchToThisWindow(void *hWnd, int fAltTab)
{
}

/* No window of another program can be found: window messages between processes are Windows' own
   and are not delivered under Mono, so the designer's proxies (009 PCEmulatorProxy, EmulatorProxy)
   find no emulator helper window and start the emulator program instead. */
void *FindWindowEx(void *hwndParent, void *hwndChildAfter, const void *lpszClass, const void *lpszWindow)
{
	return 0;
}

/* There is no window to deliver a message to (the handles come from FindWindowEx): nothing is
   sent, and the answer is 0, as for a message that the window does not handle. */
void *SendMessage(void *hWnd, unsigned int Msg, void *wParam, void *lParam)
{
	return 0;
}

/* As SendMessage: nothing is posted; 0 tells the caller that the message was not posted. */
int PostMessage(void *hWnd, unsigned int Msg, void *wParam, void *lParam)
{
	return 0;
}

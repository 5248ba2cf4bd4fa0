/*
 * Stand-in for the Windows user32 calls that the suite makes, for running under Mono on Linux
 * (PLAN rule 8). Mono's <dllmap> in a program's .exe.config points "user32.dll" here.
 * Only the calls that stop a job are here, each doing the plain thing.
 */

/* No other windows to switch between: the emulator's own window is already shown by WinForms,
   so switching to it does nothing. */
void SwitchToThisWindow(void *hWnd, int fAltTab)
{
}

/*
 * Modifier-key bit flags that combine with OR; for example, Control | Shift gives 0x0006.
 */
using System;

namespace SurveyToGo.Builder.FastEnter
{
    [Flags]
    public enum eModifierKeys :uint
    {
        Alt = 0x0001,
        Control = 0x0002,
        Shift = 0x0004,
        Win = 0x0008
    }
}

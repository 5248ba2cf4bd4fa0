/*
 * Bit flags for PC client instance options, combined with bitwise OR in one int.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum ePCInstancePropFlags : int
    {
        /// <summary>
        /// No member uses bit 0x1 or the value zero; the used bits run from 0x2 to 0x2000.
        /// </summary>
        PCClientMaximized = 0x2,
        PCWindowIsFixedSize = 0x4,
        HorizontalFlowLayout = 0x8,
        IsTableLayout = 0x10,
        HideClock = 0x20,
        HideButtons = 0x40,
        HideControlBox = 0x80,
        HideStatusPanel = 0x100,
        TakeFullScreen = 0x200,
        ShowResetButton = 0x400,
        RunInLoop = 0x800,
        HideVirtualKeyboard = 0x1000,
        NoPassForReset = 0x2000
    }
}

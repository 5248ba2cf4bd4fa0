/*
 * Stamp kinds with distinct power-of-two values, so they can be combined bitwise.
 */
using System;

namespace SurveyToGo.ControlLib
{
    public enum StampActions
    {
        EditedBy = 1,
        DateTime = 2,
        Custom = 4
    }
}

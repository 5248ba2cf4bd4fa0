using System;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Bits the device sets in a subject's Flags for subjects that come down from the server in a
    /// package. They share the Flags value with SurveyToGo.Logic.QFlags, so they start above its
    /// highest bit (0x10).
    /// </summary>
    [Flags]
    public enum SubjectFlags
    {
        ServerSubject = 0x20,
        ReadOnly = 0x40
    }
}

using System;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// bit flags that specify what the mail contents to send are, nessasary for some e-mail options.
    /// </summary>
    [Flags]
    public enum eMailSendFlags
    {
        /// <summary>
        /// Bit values, so flags can be combined, for example BodyIsHTML | EmbbedVisitReport = 0x09.
        /// </summary>
        None = 0x00,
        BodyIsHTML = 0x01,
        VisitReportAsDOC = 0x02,
        VisitReportAsHTML = 0x04,
        EmbbedVisitReport = 0x08,
    }
}

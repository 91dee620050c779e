using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>Property-page support of TRCV_C: receives DATA over the connection its CONNECT DB describes.</summary>
    [Serializable]
    public class TRCV_C_Support : UcSupportBase
    {
        protected override string InstructionName => "TRCV_C";

        protected override IEnumerable<string> Pins => new[] { "EN_R", "CONT", "LEN", "CONNECT", "COM_RST", "DONE", "BUSY", "ERROR", "STATUS", "RCVD_LEN" };
    }
}

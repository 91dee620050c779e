using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>Property-page support of TSEND_C: sends DATA over the connection its CONNECT DB describes.</summary>
    [Serializable]
    public class TSEND_C_Support : UcSupportBase
    {
        protected override string InstructionName => "TSEND_C";

        protected override IEnumerable<string> Pins => new[] { "REQ", "CONT", "LEN", "CONNECT", "COM_RST", "DONE", "BUSY", "ERROR", "STATUS" };
    }
}

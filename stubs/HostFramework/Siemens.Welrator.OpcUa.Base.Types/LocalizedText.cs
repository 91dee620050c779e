// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class LocalizedText
    {
        public LocalizedText()
        {
        }

        public LocalizedText(params object[] args)
        {
        }
        public dynamic Locale { get; set; }
        public dynamic Text { get; set; }
    }
}

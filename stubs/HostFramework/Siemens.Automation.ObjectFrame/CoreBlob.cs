// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public class CoreBlob
    {
        public dynamic GetStream(params object[] args) => null;
        public dynamic Length { get; set; }
        public dynamic WriteFromStream(params object[] args) => null;
    }
}

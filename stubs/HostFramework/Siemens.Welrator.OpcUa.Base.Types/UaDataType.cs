// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaDataType : UaType
    {
        public dynamic Definition { get; set; }
        public dynamic HasEncodingRef { get; set; }
        public dynamic Id { get; set; }
        public dynamic IsEnumeration { get; set; }
        public dynamic IsStructure { get; set; }
        public dynamic SimaticDisplayStr { get; set; }
        public dynamic IsArgument { get; set; }
        public dynamic WelratorDisplayStr { get; set; }
    }
}

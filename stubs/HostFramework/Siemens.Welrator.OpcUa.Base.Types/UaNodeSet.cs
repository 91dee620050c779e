// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaNodeSet
    {
        public class ErrorInformation
        {
        }
        public dynamic AdditionalInfo { get; set; }
        public dynamic Aliases { get; set; }
        public dynamic DisplayLocale { get; set; }
        public static dynamic ErrorType { get; set; }
        public dynamic FindWelratorExtensionList(params object[] args) => null;
        public dynamic GlobalNamespaces { get; set; }
        public dynamic IsValidDataTypeId(params object[] args) => null;
        public dynamic LineNumber { get; set; }
        public dynamic LinePosition { get; set; }
        public dynamic Lookup(params object[] args) => null;
        public dynamic LookupBaseDataTypeStr(params object[] args) => null;
        public dynamic LookupWithDisplayId(params object[] args) => null;
        public dynamic ReaderName { get; set; }
        public dynamic RegisterWelratorExtension(params object[] args) => null;
        public dynamic ReplaceSimaticExtensionInformation(params object[] args) => null;
        public dynamic ReplaceWelratorExtensionInformation(params object[] args) => null;
        public dynamic Roots { get; set; }
        public dynamic SetActiveParse(params object[] args) => null;
        public dynamic SetFilter(params object[] args) => null;
        public dynamic Type { get; set; }
        public dynamic UaNodes { get; set; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaNodeSet
    {
        /// <summary>An error found while reading a nodeset: its kind and where in the file.</summary>
        public class ErrorInformation
        {
            public enum ErrorType
            {
                NoError,
                FileNotFound,
                DuplicateAlias,
                DuplicateNode,
                EmptyFile,
                FileContentNotExists,
                GenericError,
                ImportCanceled,
                InvalidExtension,
                InvalidNamespace,
                InvalidNodeId,
                InvalidNodeSet,
                InvalidQualifiedName,
                MaximumImportFileSizeExceed,
                MultipleExtensions,
                OpcUaSchemaNotSpecified,
                Unknown,
            }

            public ErrorType Type { get; set; }

            public string AdditionalInfo { get; set; }

            public int LineNumber { get; set; }

            public int LinePosition { get; set; }

            public string ReaderName { get; set; }
        }

        public dynamic Aliases { get; set; }
        public dynamic DisplayLocale { get; set; }
        public dynamic FindWelratorExtensionList(params object[] args) => null;
        public dynamic GlobalNamespaces { get; set; }
        public dynamic IsValidDataTypeId(params object[] args) => null;
        public dynamic Lookup(params object[] args) => null;
        public dynamic LookupBaseDataTypeStr(params object[] args) => null;
        public dynamic LookupWithDisplayId(params object[] args) => null;
        public dynamic RegisterWelratorExtension(params object[] args) => null;
        public dynamic ReplaceSimaticExtensionInformation(params object[] args) => null;
        public dynamic ReplaceWelratorExtensionInformation(params object[] args) => null;
        public dynamic Roots { get; set; }
        public dynamic SetActiveParse(params object[] args) => null;
        public dynamic SetFilter(params object[] args) => null;
        public dynamic UaNodes { get; set; }
    }
}

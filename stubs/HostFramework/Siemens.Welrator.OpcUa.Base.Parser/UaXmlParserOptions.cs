// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    public class UaXmlParserOptions
    {
        [Flags]
        public enum ParseFlags
        {
            None = 0,
            ComposeObjects = 1,
            ComposeOcp = 2,
            DeleteNullChar = 4,
            DropNamespaceUris = 8,
            FixNodeIdWarning = 16,
            ParseDuplicateAliases = 32,
            ParseLocale = 64,
            ParseWithAlias = 128,
            ResolveReferences = 256,
            TestRoundTrip = 512,
        InformationModel = 1024,
        IgnoreExtensionData = 2048
    }
    }
}

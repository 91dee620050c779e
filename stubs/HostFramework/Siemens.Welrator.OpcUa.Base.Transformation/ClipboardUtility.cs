// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public class ClipboardUtility
    {
        public static dynamic CreateDestinationSiteUtility(params object[] args) => null;
    
        public static dynamic CreateSourceSiteUtility(params object[] args) => null;
    }
}

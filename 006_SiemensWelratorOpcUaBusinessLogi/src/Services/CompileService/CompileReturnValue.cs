using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService
{
    public class CompileReturnValue
    {
        public static dynamic ERROR { get; set; }
        public static dynamic ErrorCompiling { get; set; }
        public static dynamic NoErrors { get; set; }
        public static dynamic OK { get; set; }
    }
}

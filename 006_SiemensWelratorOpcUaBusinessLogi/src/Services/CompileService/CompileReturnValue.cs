using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService
{
    public class CompileReturnValue
    {
    }
}

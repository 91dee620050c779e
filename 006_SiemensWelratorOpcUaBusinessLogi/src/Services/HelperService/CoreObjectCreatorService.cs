using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.HelperService
{
    public class CoreObjectCreatorService
    {
    }
}

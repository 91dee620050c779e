using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
    public class OpcUaService
    {
        public dynamic ServiceFactory { get; set; }
    }
}

using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    public class ExtensionPointConsistencyCheckResultValidator
    {
        public dynamic ValidateValue(params object[] args) => null;
    }
}

using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Utilities
{
    public interface IMethodListCreationNode
    {
    }
}

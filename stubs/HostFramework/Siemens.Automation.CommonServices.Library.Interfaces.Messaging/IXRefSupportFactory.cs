// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.Library.Interfaces.Messaging
{
    public interface IXRefSupportFactory
    {
    }
}

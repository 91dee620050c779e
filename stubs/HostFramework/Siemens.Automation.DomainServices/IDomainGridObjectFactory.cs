// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainServices
{
    public interface IDomainGridObjectFactory
    {
        dynamic GetRootItems(params object[] args);
    }
}

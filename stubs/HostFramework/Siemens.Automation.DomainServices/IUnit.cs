// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.DomainServices
{
    public interface IUnit
    {
        List<Siemens.Automation.ObjectFrame.ICoreObject> GetCodeElements();
    }
}

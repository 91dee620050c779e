// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainServices.StructureProvider
{
    public interface IStructureRoot
    {
        dynamic Children { get; set; }
        dynamic Name { get; set; }
    }
}

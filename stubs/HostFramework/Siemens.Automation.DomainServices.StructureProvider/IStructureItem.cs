// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.DomainServices.StructureProvider
{
    public interface IStructureItem : IServiceProvider
    {
        dynamic AbsoluteAddress { get; set; }
        dynamic Access { get; set; }
        List<IStructureItem> Children { get; }
        dynamic Comment { get; set; }
        dynamic DataType { get; set; }
        dynamic GetQuotedNamePath(params object[] args);
        string Name { get; }
        IStructureItem Parent { get; }
        IStructureRoot Root { get; }
    }
}

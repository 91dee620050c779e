// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberDataView
    {
        dynamic AddChild(params object[] args);
        IMemberList Children { get; }
        dynamic ChildrenCount { get; set; }
        dynamic Compile(params object[] args);
        dynamic Lookup(params object[] args);
        dynamic UseBulkMode(params object[] args);
    }
}

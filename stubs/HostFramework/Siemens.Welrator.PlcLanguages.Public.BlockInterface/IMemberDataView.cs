// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberDataView : IEventManagement
    {
        string Name { get; }
        AccessResult Lookup(AccessPath path);

        dynamic AddChild(params object[] args);
        IMemberList Children { get; }

        dynamic ChildrenCount { get; set; }

        dynamic Compile(params object[] args);

        dynamic UseBulkMode(params object[] args);

        event EventHandler<ChangedEventArgs> Changed;

        dynamic UseBulkMode();

    }
}

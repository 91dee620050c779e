// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>The members of a block interface, telling when one is added, changed or deleted.</summary>
    public interface IMemberView
    {
        event EventHandler<ChangedEventArgs> Changed;
        event EventHandler<AddedEventArgs> Added;
        event EventHandler<DeletedEventArgs> Deleted;
    }
}

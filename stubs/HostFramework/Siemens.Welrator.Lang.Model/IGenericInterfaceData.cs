// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model
{
    /// <summary>The interface data of a block made from a library type.</summary>
    public interface IGenericInterfaceData
    {
        Guid LibraryObjId { get; }
    }
}

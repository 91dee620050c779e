// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberContainer : System.Collections.Generic.IEnumerable<IMember>
    {
        IMemberList Children { get; }
    }
}

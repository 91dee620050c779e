// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>What a member view of a block interface shows.</summary>
    [Flags]
    public enum ViewElements
    {
        None = 0,
        VE_MEMBERS = 1,
        Write = 2,
        All = VE_MEMBERS | Write
    }
}

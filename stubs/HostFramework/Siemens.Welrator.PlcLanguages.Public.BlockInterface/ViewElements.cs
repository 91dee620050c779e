// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    [Flags]
    public enum ViewElements
    {
        None = 0,
        VE_MEMBERS = 1,
        StartValue = 2,
        ActualValues = 4,
        SubView = 8,
        Write = 16,
        All = VE_MEMBERS | StartValue | ActualValues | SubView | Write
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberStructuralView
    {
        dynamic BlockBL { get; set; }
        dynamic Children { get; set; }
    }
}

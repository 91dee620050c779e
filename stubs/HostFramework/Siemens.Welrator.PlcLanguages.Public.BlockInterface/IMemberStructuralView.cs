// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberStructuralView : IMemberRoot
    {
        dynamic BlockBL { get; set; }
        IMemberList Children { get; }
        IMemberView MemberView { get; }
    }
}

// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICorePersistence
    {
        dynamic IsReadOnly { get; set; }
        dynamic ProjectContext { get; set; }
    }
}

// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.Openness.ObjectModel
{
    public interface IAttribute
    {
        string Name { get; }
    }
}

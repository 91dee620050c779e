// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.Basics.Browsing
{
    public interface IDomainContext
    {
        IBrowsable ModelRepresentation { get; }
    }
}

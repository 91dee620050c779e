// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.Openness.ObjectModel.DataExchange
{
    public enum DataExchangeAttributeAccess
    {
        None,
        OnlyInsideBlock,
        Everywhere
    }
}

// Part of the stand-in for the host framework.

namespace Siemens.Automation.Openness.ObjectModel.DataExchange
{
    public enum DataExchangeAttributeAccess
    {
        None,
        OnlyInsideBlock,
        Everywhere
    }
}

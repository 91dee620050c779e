// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Browsing
{
    /// <summary>One sort key: the attribute sorted by and the direction.</summary>
    public class SortOrder
    {
        public SortOrder()
        {
        }

        public SortOrder(string attributeName, SortDirection direction)
        {
            AttributeName = attributeName;
            Direction = direction;
        }

        public string AttributeName { get; }

        public SortDirection Direction { get; }
    }
}

// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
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

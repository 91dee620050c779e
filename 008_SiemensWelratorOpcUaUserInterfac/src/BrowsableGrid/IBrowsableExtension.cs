/*
 * Contract for inserting values at a row index, removing browsables, and finding a browsable's row
 * index.
 */
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid
{
    internal interface IBrowsableExtension
    {
        void Insert(int index, object value);
        void Remove(IBrowsable browsable);
        int FindRowIndex(IBrowsable browsable);
    }
}

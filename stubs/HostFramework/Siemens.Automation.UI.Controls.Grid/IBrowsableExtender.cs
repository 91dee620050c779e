// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>Reaches the property adapter behind a grid cell (row and column).</summary>
    public static class IBrowsableExtender
    {
        public static IPropertyAdapter PropertyAdapter(IBrowsable rowIdentifier, string columnIdentifier)
        {
            return rowIdentifier?.PropertyAdapter(columnIdentifier);
        }
    }
}

/*
 * Extends IBrowsable and IServiceProvider into a grid row. Attributes are read and written by name
 * as strings through one pair of methods, and SetAttribute takes an object value instead. The row
 * also exposes property adapters, an index, empty-row and proxy flags, expansion state and its
 * children.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    interface IBrowsableRow : IBrowsable, System.IServiceProvider
    {

        string GetBrowsableAttribute(string attributeName);

        void SetBrowsableAttribute(string attributeName, string value);

        bool IsEmptyRow { get; set; }

        IPropertyAdapter[] GetPropertyAdapters();

        IPropertyAdapter GetPropertyAdapter(string name);

        int idx { get; set; }

        bool IsProxy { get; }

        void SetAttribute(string propertyName, object value);

        bool IsExpanded { get; set; }

        bool HasChildren { get; }

        IBrowsableCollection Children { get; }
    }
}

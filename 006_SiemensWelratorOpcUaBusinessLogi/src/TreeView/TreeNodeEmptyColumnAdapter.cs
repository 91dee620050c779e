/*
 * Describes a string column named "TreeViewEmptyColumn" with a string converter, overriding only
 * the property name, type, converter and service type hooks. The value is left entirely to
 * PropertyAdapterCore. The UsedImplicitly attribute marks the class as created without a direct
 * reference that analyzers can see.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.TreeView
{
    /// <summary>
    ///     Empty string adapter.
    /// </summary>
    [UsedImplicitly]
    internal class TreeNodeEmptyColumnAdapter : PropertyAdapterCore
    {
        /// <summary>
        ///     Creates empty string adapter.
        /// </summary>
        /// <param name="row">Browsable.</param>
        /// <param name="node">Node.</param>
        public TreeNodeEmptyColumnAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            return "TreeViewEmptyColumn";
        }

        protected override Type GetPropertyType()
        {
            return typeof (string);
        }

        protected override Type GetServiceType()
        {
            // Uses the adapter's own type as its service type, following the same pattern as the
            // other property adapters.
            return typeof (TreeNodeEmptyColumnAdapter);
        }
    }
}

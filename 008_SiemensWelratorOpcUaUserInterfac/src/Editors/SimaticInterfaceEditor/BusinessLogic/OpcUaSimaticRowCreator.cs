namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.BusinessLogic
{
    using System;
    using Automation.Basics.Browsing;
    using Automation.Basics.DataBinding;
    using global::Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using DataModel;
    using JetBrains.Annotations;
    using Services;
    using Clipboard;

    /// <summary>
    /// OPC UA Simatic (configuration) row creator.
    /// </summary>
    internal class OpcUaSimaticRowCreator : RowCreator
    {
        private readonly IBrowsable m_Parent;
        private readonly IServiceProvider m_ServiceProvider;

        public OpcUaSimaticRowCreator(IBrowsable parent, IServiceProvider serviceProvider) : base(parent)
        {
            m_Parent = parent;
            m_ServiceProvider = serviceProvider;
        }

        /// <summary>
        /// Create a new row instance.
        /// </summary>
        /// <returns>New row created out of given underlying ui element.</returns>
        public override IBrowsable Create()
        {
            // The empty top row has no data node or service provider. The final false argument is
            // the opposite of the true used for the root row.
            return new OpcUaSimaticGridRow(null, m_Parent, new ClientClipboardRenderer(), null, false);
        }

        /// <summary>
        /// Create a new row instance.
        /// </summary>
        /// <param name="node">Underlying data node.</param>
        /// <returns>New row created out of given underlying ui element.</returns>
        public override IBrowsable Create([NotNull]object node)
        {
            // Rows built from a node are OpcUaSimaticGridRow with the service provider, so
            // SetAttribute applies to them. The node must implement IDataNode or
            // the cast throws.
            return new OpcUaSimaticGridRow((IDataNode) node, m_Parent, new ClientClipboardRenderer(), m_ServiceProvider, false);
        }

        /// <summary>
        /// Set attribute for given row.
        /// </summary>
        /// <param name="row">Row instance</param>
        /// <param name="attributeName">Attribute name</param>
        /// <param name="value">Attribute value</param>
        public override void SetAttribute(IBrowsable row, string attributeName, string value)
        {
            // Unknown attribute names and other row types are ignored without an error.
            var adapter = (row as OpcUaSimaticGridRow)?.GetPropertyAdapter(attributeName);
            if (adapter == null)
            {
                return;
            }
            adapter.PropertyValue = value;
        }
    }
}

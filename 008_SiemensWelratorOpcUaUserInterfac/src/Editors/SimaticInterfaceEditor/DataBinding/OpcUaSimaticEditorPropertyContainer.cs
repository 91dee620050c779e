/*
 * Merges the adapters for the columns of the SIMATIC interface grid into one container bound to a
 * row and its data node. The columns run from node id, browse name and node class through data
 * types, value rank and array dimensions to the event notifier and sampling interval. A grid row
 * hands this container out as its property container. SetAttribute writes a value through the
 * adapter found by its id and converts the value when needed.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor;
using Siemens.Welrator.OpcUa.BusinessLogic.SimaticInterface;
using DataBlockDataTypeAdapter = Siemens.Welrator.OpcUa.BusinessLogic.SimaticInterface.DataBlockDataTypeAdapter;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataBinding
{
    /// <summary>
    /// This is an 'aggregate' class which allows multiple 'adapters' to be part of the
    /// same underlying 'property container'. This container is used for the simatic interface.
    /// </summary>
    internal class OpcUaSimaticEditorPropertyContainer : PropertyContainerMerger
    {
        /// <summary>
        /// Fifteen adapters are added over the same row and node. The second constructor instead
        /// wraps an adapter set supplied by the caller.
        /// </summary>
        public OpcUaSimaticEditorPropertyContainer(IBrowsable row, IDataNode node) : base(new List<IPropertyAdapter>())
        {
            Add(new NodeIdAdapter(row, node));
            Add(new BrowseNameAdapter(row, node));
            Add(new NodeClassAdapter(row, node));
            Add(new AccessLevelAdapter(row, node));
            Add(new TypeAdapter(row, node));
            Add(new DescriptionAdapter(row, node));
            Add(new LocalDataAdapter(row, node));
            Add(new DataBlockDataTypeAdapter(row, node));
            Add(new DataTypeAdapter(row, node));
            Add(new ValueRankAdapter(row, node));
            Add(new ArrayDimensionAdapter(row, node));
            Add(new WriteMaskAdapter(row, node));
            Add(new AccessLevelIntAdapter(row, node));
            Add(new EventNotifierAdapter(row, node));
            Add(new SamplingIntervalAdapter(row, node));
        }

        public OpcUaSimaticEditorPropertyContainer(IEnumerable<IPropertyAdapter> propertyAdapters) : base(propertyAdapters)
        {

        }

        /// <summary>
        /// True when the indexer finds an adapter for the key. SetAttribute looks the adapter up
        /// the same way.
        /// </summary>
        public bool ContainsKey(string key)
        {
            return ((IPropertyContainer)this)[key] != null;
        }

        public void SetAttribute(string attributeId, object value)
        {
            // attributeId is expected to name one of the adapters; ContainsKey reports whether it
            // does.
            IPropertyAdapter adapter = ((IPropertyContainer)this)[attributeId];
            if (adapter.PropertyType.IsInstanceOfType(value))
            {
                adapter.PropertyValue = value;
            }
            else
            {
                // A value of another type is converted through the adapter's TypeConverter. The
                // converter gets a descriptor context built from this container and the adapter,
                // together with the current UI culture.
                PETypeDescriptorContext ctx = new PETypeDescriptorContext(this, adapter);
                adapter.PropertyValue = adapter.TypeConverter.ConvertFrom(ctx, System.Threading.Thread.CurrentThread.CurrentUICulture, value);
            }
        }

    }
}

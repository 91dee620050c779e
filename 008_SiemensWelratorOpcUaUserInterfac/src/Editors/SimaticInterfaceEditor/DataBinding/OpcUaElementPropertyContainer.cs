/*
 * Groups four property adapters over one interface element row and its data node into one merged
 * container: local data, data block data type, value and HMI accessibility. Callers can test for a
 * key, or set a value by attribute id, which is converted when its type does not match.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.WelratorElementViewer;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataBinding
{
  /// <summary>
  /// This is an 'aggregate' class which allows multiple 'adapters' to be part of the
  /// same underlying 'property container'. This container is used for the UA interface elements.
  /// </summary>
  internal class OpcUaElementPropertyContainer : PropertyContainerMerger
  {
    public OpcUaElementPropertyContainer(IBrowsable row, IDataNode node)
      : base(new List<IPropertyAdapter>())
    {
      Add(new LocalDataAdapter(row, node));
      Add(new DataBlockDataTypeAdapter(row, node));
      Add(new ElementValueAdapter(row, node));
      Add(new ElementHmiAccessibleAdatper(row, node));
    }

    public OpcUaElementPropertyContainer(IEnumerable<IPropertyAdapter> propertyAdapters) : base(propertyAdapters)
    {

    }

    public bool ContainsKey(string key)
    {
      // A key counts as present when the container's indexer returns an adapter for it.
      return ((IPropertyContainer)this)[key] != null;
    }

    public void SetAttribute(string attributeId, object value)
    {
      IPropertyAdapter adapter = ((IPropertyContainer)this)[attributeId];
      // Values that already have the adapter's property type are stored as they are. Any other
      // value goes through the adapter's TypeConverter with the current UI culture.
      if (adapter.PropertyType.IsInstanceOfType(value))
      {
        adapter.PropertyValue = value;
      }
      else
      {
        PETypeDescriptorContext ctx = new PETypeDescriptorContext(this, adapter);
        adapter.PropertyValue = adapter.TypeConverter.ConvertFrom(ctx, System.Threading.Thread.CurrentThread.CurrentUICulture, value);
      }
    }
  }
}

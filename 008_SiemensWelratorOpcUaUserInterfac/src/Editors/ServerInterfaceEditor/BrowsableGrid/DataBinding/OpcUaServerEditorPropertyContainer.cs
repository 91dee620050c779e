/*
 * Builds the property container behind one server-editor grid row by merging property adapters
 * that are all bound to the same row and data node. It also lets callers set an attribute by its
 * identifier. SetAttribute finds the adapter through the IPropertyContainer indexer. A value that
 * already has the adapter's property type is stored directly; any other value is first converted
 * by the adapter's TypeConverter using the current UI culture.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using AccessLevelAdapter = Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor.AccessLevelAdapter;
using DescriptionAdapter = Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor.DescriptionAdapter;
using NodeClassAdapter = Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor.NodeClassAdapter;
using NodeIdAdapter = Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor.NodeIdAdapter;
using TypeAdapter = Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor.TypeAdapter;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataBinding
{
   class OpcUaServerEditorPropertyContainer : PropertyContainerMerger
   {
      /// <summary>
      /// Passes an empty adapter list to the base and then adds eight adapters, each built from the
      /// same row and node.
      /// </summary>
      public OpcUaServerEditorPropertyContainer(IBrowsable row, IDataNode node)
          : base(new List<IPropertyAdapter>())
      {
         Add(new NodeIdAdapter(row, node));
         Add(new BrowseNameAdapter(row, node));
         Add(new NodeClassAdapter(row, node));
         Add(new AccessLevelAdapter(row, node));
         Add(new TypeAdapter(row, node));
         Add(new DescriptionAdapter(row, node));
         Add(new LocalDataAdapter(row, node));
         Add(new DataBlockDataTypeAdapter(row, node));
      }

      /// <summary>
      /// Wraps an adapter set supplied by the caller, so the container holds exactly those
      /// adapters.
      /// </summary>
      public OpcUaServerEditorPropertyContainer(IEnumerable<IPropertyAdapter> propertyAdapters)
          : base(propertyAdapters)
      {
      }

      /// <summary>
      /// Treats a null result from the indexer as "no such attribute".
      /// </summary>
      public bool ContainsKey(string key)
      {
         return ((IPropertyContainer)this)[key] != null;
      }

      /// <summary>
      /// The adapter returned by the lookup is used without a null check, so callers should pass an
      /// identifier this container holds, which ContainsKey can confirm first.
      /// </summary>
      public void SetAttribute(string attributeId, object value)
      {
         var adapter = ((IPropertyContainer)this)[attributeId];

         // IsInstanceOfType is false for a null value, so null always goes through the converter
         // branch, as does, for example, a string passed for a non-string property.
         if (adapter.PropertyType.IsInstanceOfType(value))
         {
            adapter.PropertyValue = value;
         }
         else
         {
            // The descriptor context gives the converter access to both this container and the
            // adapter being set.
            var context = new PETypeDescriptorContext(this, adapter);
            var culture = Thread.CurrentThread.CurrentUICulture;
            TypeConverter converter = adapter.TypeConverter;
            adapter.PropertyValue = converter.ConvertFrom(context, culture, value);
         }
      }
   }
}

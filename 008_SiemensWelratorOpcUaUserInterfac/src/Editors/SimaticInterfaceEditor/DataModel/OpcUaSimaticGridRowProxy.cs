/*
 * Stands in for an OpcUaSimaticGridRow in the grid's empty row. Its property container holds
 * placeholder adapters only, all showing the same add-new text: an editable browse name, a
 * read-only type, and read-only placeholders for the empty column, local data and data block data
 * type. Service requests are answered first by the proxy itself or this container. Any other
 * request goes to the real row, if there is one and it is a service provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;
using PropertyContainer = Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding.PropertyContainer;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
  /// <summary>
  /// This is the proxy for <see cref="OpcUaSimaticGridRow"/>
  /// </summary>
  internal class OpcUaSimaticGridRowProxy : RowProxy<OpcUaSimaticGridRow>, IRowProxy
  {
    /// <summary>
    /// Each name here becomes a read-only placeholder cell in the empty row.
    /// </summary>
    private static readonly List<string> ProxiedAttributes = new List<string>
    {
      "EmptyColumn",
      "LocalData",
      "DataBlockDataType"
    };

    private const string s_EmptyRowTextId = "OPC_UA_SimaticInterface_AddNew";

    private readonly IPropertyContainerComposition m_PropertyContainer = new PropertyContainerComposition();

    /// <summary>
    /// Uses the command variant of the empty-row text when no selection is passed.
    /// </summary>
    public OpcUaSimaticGridRowProxy(IBrowsable grid, IBrowsableCollection collection) : base(grid, collection)
    {
      CreatePropertyContainer(EmtyRowPropertyTextSelection.emptyRowCommand);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcUaSimaticGridRowProxy"/> class
    /// </summary>
    /// <param name="grid">The grid</param>
    /// <param name="collection">The collection</param>
    /// <param name="emptyRowText">Flag to indicate if the empty row text should have
    /// 'Add New' or 'Add Row' displayed.</param>
    public OpcUaSimaticGridRowProxy(IBrowsable grid, IBrowsableCollection collection, EmtyRowPropertyTextSelection emptyRowText)
      : base(grid, collection)
    {
      CreatePropertyContainer(emptyRowText);
    }

    /// <summary>
    /// The property container
    /// </summary>
    protected override IPropertyContainerComposition PropertyContainer
    {
      get { return m_PropertyContainer; }
    }

    protected override int EmptyRowState
    {
      get { return 999; }
    }

    /// <summary>
    /// Gets the object model type of the row
    /// </summary>
    protected override string GetRowObjectModelType()
    {
      return "RowProxy";
    }

    protected override object GetProxysService(Type serviceType)
    {
      // The order of checks matters. A type this proxy implements returns the proxy, and both
      // container interfaces return the composed container. Only other types reach the real row,
      // and a missing real row gives null.
      if (serviceType.IsInstanceOfType(this))
      {
        return this;
      }
      if ((serviceType == typeof(IPropertyContainer)) || serviceType == typeof(IPropertyContainerMerger))
      {
              return PropertyContainer;
      }
      return (RealRow as IServiceProvider)?.GetService(serviceType);
    }

    private void CreatePropertyContainer(EmtyRowPropertyTextSelection emptyRowText)
    {
      var propertyContainer = new PropertyContainer();

      // emptyrow column
      IEnumerable<EmptyRowPropertyAdapterProxy> providersLocal = ProxiedAttributes.Select(a =>
        new EmptyRowPropertyAdapterProxy(a, false, false, s_EmptyRowTextId, typeof(ServerEditor),
          s_EmptyRowTextId, typeof(ServerEditor), emptyRowText) {ReadOnly = true});

      // BrowseName is the only writable placeholder and takes string input; Type stays read-only.
      EmptyRowPropertyAdapterProxy browseName = new EmptyRowPropertyAdapterProxy("BrowseName", true, false,
        s_EmptyRowTextId,
        typeof(ServerEditor), s_EmptyRowTextId, typeof(ServerEditor), emptyRowText)
      {
        ReadOnly = false, Row = this, PropertyType = typeof(string)
      };
      EmptyRowPropertyAdapterProxy type = new EmptyRowPropertyAdapterProxy("Type", false, false, s_EmptyRowTextId,
        typeof(ServerEditor), s_EmptyRowTextId, typeof(ServerEditor), emptyRowText)
      {
        ReadOnly = true, Row = this, PropertyType = typeof(string)
      };

      // Adapters are added in this order: browse name, type, then the three proxied attributes.
      // The Select above runs lazily, here in the loop.
      propertyContainer.Add(browseName);
      propertyContainer.Add(type);
      foreach (EmptyRowPropertyAdapterProxy provider in providersLocal)
      {
        propertyContainer.Add(provider);
      }

      m_PropertyContainer.Add(propertyContainer);
    }
  }
}

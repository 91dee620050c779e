/*
 * Stands in a grid as its empty row. It holds one property container with placeholder properties:
 * NodeId, Type and Description are read-only and hide the property name, while NodeName (editable)
 * and AccessLevel (read-only) show the name, are bound to this proxy and typed as string. All of
 * them use the same empty-row and start-up resource texts, picked by the text selection passed in.
 * Service requests are answered by the proxy first and passed to the real row only after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;
using Siemens.Welrator.OpcUa.Resources;
using PropertyContainer = Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding.PropertyContainer;
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid
{
	internal class OpcUaGridRowProxy : RowProxy<OpcUaCommonGridRow>, IRowProxy
	{
		/// <summary>
		/// The base class reads this value through EmptyRowState as the state code of the empty
		/// row.
		/// </summary>
		private const int CEmptyRowState = 999;

		private static readonly List<string> ProxiedAttributes;

		static OpcUaGridRowProxy()
		{
			// These three attributes get read-only placeholder properties that hide the property
			// name and have no row or property type set.
			ProxiedAttributes = new List<string> { "NodeId", "Type", "Description" };
		}

		private readonly IPropertyContainerComposition m_propertyContainer = new PropertyContainerComposition();

		public OpcUaGridRowProxy(IBrowsable grid, IBrowsableCollection collection) : base(grid, collection)
		{
			CreatePropertyContainer(EmtyRowPropertyTextSelection.NormalText);
		}

		public OpcUaGridRowProxy(IBrowsable grid, IBrowsableCollection collection, EmtyRowPropertyTextSelection emptyRowText) : base(grid, collection)
		{
			CreatePropertyContainer(emptyRowText);
		}

		protected override IPropertyContainerComposition PropertyContainer => m_propertyContainer;

		protected override int EmptyRowState => CEmptyRowState;

		protected override string GetRowObjectModelType()
		{
			return "RowProxy";
		}

		protected override object GetProxysService(Type serviceType)
		{
			// The order matters: a request for any type this proxy implements returns the proxy
			// itself, and property container or merger requests return its own container, so
			// neither reaches the real row.
			if (serviceType.IsInstanceOfType(this))
			{
				return this;
			}

			if (serviceType == typeof(IPropertyContainer) ||
			    serviceType == typeof(IPropertyContainerMerger))
			{
				return PropertyContainer;
			}
			// Everything else goes to the real row; with no real row the result is null.
			return RealRow?.GetService(serviceType);
		}

		private void CreatePropertyContainer(EmtyRowPropertyTextSelection emptyRowText)
		{
            // Select is lazy, so the three adapters are created only while the foreach below
            // enumerates them.
            var propertyArray = ProxiedAttributes.Select(a => new EmptyRowPropertyAdapterProxy(a, false, false, "EmptyRowText", typeof(ClientEditor), "StartUpTextForLists", typeof(ClientEditor), emptyRowText)
            {
                ReadOnly = true
            });

            var container = new PropertyContainer();
            foreach (var property in propertyArray)
            {
                container.Add(property);
            }

		    // NodeName is the only editable placeholder; Row and PropertyType are set so that an
		    // entry typed into the empty row can be handled as a string value.
		    var nodeNameProperty = new EmptyRowPropertyAdapterProxy("NodeName", true, false, "EmptyRowText", typeof(ClientEditor), "StartUpTextForLists", typeof(ClientEditor), emptyRowText)
            {
                ReadOnly = false,
                Row = this,
                PropertyType = typeof(string)
            };
            container.Add(nodeNameProperty);

			var accessLevelProperty = new EmptyRowPropertyAdapterProxy("AccessLevel", true, false, "EmptyRowText", typeof(ClientEditor), "StartUpTextForLists", typeof(ClientEditor), emptyRowText)
			{
				ReadOnly = true,
				Row = this,
				PropertyType = typeof(string)
			};
			container.Add(accessLevelProperty);
			
			// All five properties go in one container, which is added to the composition returned
			// by PropertyContainer.
			m_propertyContainer.Add(container);
		}
	}
}

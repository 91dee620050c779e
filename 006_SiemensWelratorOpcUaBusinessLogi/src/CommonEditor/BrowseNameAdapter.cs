/*
 * Exposes a node's browse name to the common editor as a string property named "BrowseName", built
 * on PropertyAdapterCore.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.TypeConverters;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor
{
	/// <summary>
	/// Adapter class for browse name attribute.
	/// </summary>
	class BrowseNameAdapter : PropertyAdapterCore
	{
		public BrowseNameAdapter(IBrowsable row, IDataNode node)
			: base(row, node)
		{
		}

		protected override TypeConverter GetTypeConverter()
		{
			// Unlike the plain StringConverter of the other adapters, browse name text goes
			// through OpcUaStringConverter.
			return new OpcUaStringConverter();
		}

		protected override string GetPropertyName()
		{
			return "BrowseName";
		}

		protected override System.Type GetPropertyType()
		{
			return typeof(string);
		}

		protected override System.Type GetServiceType()
		{
			return typeof(BrowseNameAdapter);
		}
	}
}

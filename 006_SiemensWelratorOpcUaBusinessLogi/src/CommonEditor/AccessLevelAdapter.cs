/*
 * Exposes a node's access level to the common editor as a plain string property named
 * "AccessLevel". It does this by supplying the name, type, converter and service type that
 * PropertyAdapterCore asks its subclasses for.
 */
using System.ComponentModel;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor
{
	/// <summary>
	/// Adapter class for read access level. 
	/// </summary>
	class AccessLevelAdapter : PropertyAdapterCore
	{
		public AccessLevelAdapter(IBrowsable row, IDataNode node) : base(row, node)
		{
			
		}

		protected override TypeConverter GetTypeConverter()
		{
            return new StringConverter();
		}

		protected override string GetPropertyName()
		{
			return "AccessLevel"; 
		}

		protected override System.Type GetPropertyType()
		{
			return typeof(string);
		}

		protected override System.Type GetServiceType()
		{
			return typeof(AccessLevelAdapter);
		}
	}
}

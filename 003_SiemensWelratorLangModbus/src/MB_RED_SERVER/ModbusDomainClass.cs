/*
 * Holds three static arrays of configuration properties shared by every instance of this domain
 * class, two with int values and one with ushort.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
	internal partial class ModbusDomainClass : DomainClass
	{
		/// <summary>
		/// These static arrays stay null until assigned, so indexing them earlier throws.
		/// </summary>
		private static ToConfigurationProperty<int>[] start_arr;

		private static ToConfigurationProperty<int>[] end_arr;

		private static ToConfigurationProperty<ushort>[] dt_arr;
	}
}

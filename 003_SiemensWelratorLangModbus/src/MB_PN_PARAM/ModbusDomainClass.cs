/*
 * Declares a domain class that holds three static arrays of configuration properties, one over
 * byte values and two over int values, all starting as null.
 */
using System;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
#pragma warning disable 1591 // Ignore missing document tag warnings

  /// <summary>
  /// Generated business class for declaration 'MB_PN_PARAM'
  /// </summary>
  partial class ModbusDomainClass : DomainClass, IBusinessLogicObject, IServiceProvider
  {

    /// <summary>
    /// Static, so one array is shared by every instance, and it stays null until assigned, so
    /// indexing it first throws.
    /// </summary>
    private static ToConfigurationProperty<Byte>[] dt_arr = null;
    /// <summary>
    /// Like dt_arr, this starts null and is shared by every instance.
    /// </summary>
    private static ToConfigurationProperty<int>[] end_arr = null;
    private static ToConfigurationProperty<int>[] start_arr = null;
  }

#pragma warning restore 1591
}

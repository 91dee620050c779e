using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;

using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;


using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;


using System.Runtime.CompilerServices;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
  internal partial class ModbusDomainClass : Siemens.Welrator.Tech.Framework.Domain.DomainClass, Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject, System.IServiceProvider
  {
    /// <summary>
    /// Holds the data type mirrors OperatingMode_1..8 of the eight data areas, assigned by the
    /// constructor. Code that indexes this array depends on that order.
    /// </summary>
    static Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<byte>[] dt_arr = null;

    /// <summary>
    /// Holds the end-address mirrors int_end_1..8 in the same order as start_arr, assigned by
    /// the constructor.
    /// </summary>
    static Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<int>[] end_arr = null;

    /// <summary>
    /// Holds the start-address mirrors int_start_1..8 of the eight areas. Its order matches end_arr
    /// entry for entry, so the same index names the start and end of one area. Reordering, adding
    /// or removing an entry in one array without the other pairs a start with the wrong end.
    /// </summary>
    static Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<int>[] start_arr = null;

  }
}

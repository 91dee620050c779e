using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;

using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Operational;
using Siemens.Automation.Basics.Common;
using Siemens.Automation.Basics.MethodInvoker;

using Siemens.Welrator.Lang.Meta;
using Siemens.Welrator.Lang.Model;

using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Meta;
using Siemens.Welrator.Tech.Framework.Parameter;
using Siemens.Welrator.Tech.Framework.Parameter.Map;
using Siemens.Welrator.Tech.Framework.Property;

using Siemens.Automation.DomainServices.Interfaces.Model;
using Siemens.Welrator.Tech.Framework.ExecutionManagement;

using System.Runtime.CompilerServices;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
  internal partial class ModbusDomainClass : Siemens.Welrator.Tech.Framework.Domain.DomainClass, Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject, System.IServiceProvider
  {
    /// <summary>
    /// Holds the binary data type properties, S5Time first and Word second. Code that indexes this
    /// array depends on that order.
    /// </summary>
    static Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<byte>[] dt_arr = new Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<byte>[] {
        Siemens.Welrator.Lang.ToPropertyTags.BinaryDataS5Time,
        Siemens.Welrator.Lang.ToPropertyTags.BinaryDataWord
    };

    /// <summary>
    /// Holds the end-address properties of the same six areas in the same order as start_arr.
    /// Binary areas come first: output 0, output 1, input. Word areas follow in that order.
    /// </summary>
    static Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<int>[] end_arr = new Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<int>[] {
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamBinaryOut0End,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamBinaryOut1End,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamBinaryInEnd,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamWordOut0End,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamWordOut1End,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamWordInEnd
    };

    /// <summary>
    /// Holds the start-address properties of the six input/output areas. Its order matches end_arr
    /// entry for entry, so the same index names the start and end of one area. Reordering, adding
    /// or removing an entry in one array without the other pairs a start with the wrong end.
    /// </summary>
    static Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<int>[] start_arr = new Siemens.Welrator.Tech.Framework.Property.ToConfigurationProperty<int>[] {
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamBinaryOut0Start,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamBinaryOut1Start,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamBinaryInStart,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamWordOut0Start,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamWordOut1Start,
      Siemens.Welrator.Lang.ModbusDomain.ToPropertyTags.MB_CP__ParamWordInStart
    };

  }
}

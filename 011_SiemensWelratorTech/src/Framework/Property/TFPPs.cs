using System;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The parts of a property (value, unit, state, ...) that a dependency reacts to or refreshes.
  /// </summary>
  [Flags]
  public enum TFPPs
  {
    None = 0,
    Value = 1,
    ValueUnit = 2,
    Enable = 4,
    RouteEnable = 8,
    ReadOnly = 16,
    Operation = 32,
    BlockedInput = 64,
    CalcDependency = 128,
    Enabled = 256,
    Visibility = 512,
    LogicalDomain = 1024,
    ValueStatus = 2048,
    MergedReadOnly = 4096,
    DisplayReadOnly = 8192,
    MainReason = 16384,
    Upp = 32768,
    OnlineControl = 65536,
    Dirty = 131072,
    Special = 262144,
    OnlineSupportAndCheck = 524288,
    TD = 1048576,
    State = 2097152,
    Browsable = 4194304,
    UsingCounter = 8388608,
    Uip = 16777216,
    Udp = 33554432,
    UiPropertiesBrowsable = 67108864,
    OnlineSupport = 134217728,
    Appearance = 268435456,
    UiPropertiesHasValue = 536870912,
    UiPropertiesEnable = 1073741824
  }
}

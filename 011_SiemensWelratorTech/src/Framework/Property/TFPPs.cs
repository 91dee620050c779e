using System;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The parts of a technology-object property a change touches ("TFP property parts"): a
  /// property names the parts that make it change (its reasons) and the parts it changes in turn.
  /// </summary>
  [Flags]
  public enum TFPPs : long
  {
    None = 0,
    Value = 1L << 0,
    ValueStatus = 1L << 1,
    ValueUnit = 1L << 2,
    DisplayUnit = 1L << 3,
    Text = 1L << 4,
    Enable = 1L << 5,
    Enabled = Enable,
    RouteEnable = 1L << 6,
    ReadOnly = 1L << 7,
    DisplayReadOnly = 1L << 8,
    MergedReadOnly = 1L << 9,
    Browsable = 1L << 10,
    Visibility = 1L << 11,
    ErrorInfo = 1L << 12,
    Calculator = 1L << 13,
    CalcDependency = 1L << 14,
    ChangeTrigger = 1L << 15,
    Export = 1L << 16,
    Walkthrough = 1L << 17,
    Config = 1L << 18,
    Configuration = Config,
    Dirty = 1L << 19,
    Display = 1L << 20,
    Appearance = 1L << 21,
    BlockedInput = 1L << 22,
    LogicalDomain = 1L << 23,
    OnlineControl = 1L << 24,
    OnlineSupport = 1L << 25,
    OnlineSupportAndCheck = 1L << 26,
    Operation = 1L << 27,
    Special = 1L << 28,
    State = 1L << 29,
    TD = 1L << 30,
    Udp = 1L << 31,
    Uip = 1L << 32,
    Upp = 1L << 33,
    UiPropertiesBrowsable = 1L << 34,
    UiPropertiesEnable = 1L << 35,
    UiPropertiesHasValue = 1L << 36,
    UsingCounter = 1L << 37,
    Window = 1L << 38,
    MainReason = Value | Enable | ReadOnly | Browsable
  }
}

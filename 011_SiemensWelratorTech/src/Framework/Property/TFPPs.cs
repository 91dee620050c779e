/*
 * Flag bits naming the parts of a property that a dependency reacts to or refreshes. Each member
 * other than None is a distinct single bit, so parts combine with | and are tested with HasFlag.
 */
using System;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The parts of a property (value, unit, state, ...) that a dependency reacts to or refreshes.
  /// </summary>
  [Flags]
  public enum TFPPs : long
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
    Calculator = 16384,
    ChangeTrigger = 32768,
    Display = 65536,
    Window = 131072,
    Export = 262144,
    Configuration = 524288,
    Walkthrough = 1048576,
    Text = 2097152,
    DisplayUnit = 4194304,
    Config = 8388608,
    /// <summary>
    /// From here on the bits are written as shifts. Bits 31 to 41 need 64 bits, which is why the
    /// enum is backed by long.
    /// </summary>
    Browsable = 1L << 24,
    ErrorInfo = 1L << 25,
    Dirty = 1L << 26,
    Appearance = 1L << 27,
    OnlineControl = 1L << 28,
    OnlineSupport = 1L << 29,
    OnlineSupportAndCheck = 1L << 30,
    Special = 1L << 31,
    State = 1L << 32,
    TD = 1L << 33,
    Udp = 1L << 34,
    Uip = 1L << 35,
    Upp = 1L << 36,
    UiPropertiesBrowsable = 1L << 37,
    UiPropertiesEnable = 1L << 38,
    UiPropertiesHasValue = 1L << 39,
    UsingCounter = 1L << 40,
    MainReason = 1L << 41
  }
}

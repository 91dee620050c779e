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
    DisplayReadOnly = 8192
  }
}

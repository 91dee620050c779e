using System;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// Extra behaviour of a property; TraceChange writes each value change to the trace.
  /// </summary>
  [Flags]
  public enum TfpPropertyInformation
  {
    None = 0,
    TraceChange = 1
  }
}

using System;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The parts of a property that changed.
  /// </summary>
  public class TfpPropertyChangedEventArgs : EventArgs
  {
    public TfpPropertyChangedEventArgs(TFPPs parts)
    {
      Parts = parts;
    }

    public TFPPs Parts { get; }
  }
}

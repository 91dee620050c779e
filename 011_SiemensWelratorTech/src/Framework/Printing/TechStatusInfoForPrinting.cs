using System.Collections.Generic;

namespace Siemens.Welrator.Tech.Framework.Printing
{
  /// <summary>
  /// The errors and warnings printed with a technology object, each as the localized property
  /// name and the description of its state.
  /// </summary>
  public class TechStatusInfoForPrinting
  {
    /// <summary>
    /// The properties in error.
    /// </summary>
    public List<KeyValuePair<string, string>> Errors { get; } = new List<KeyValuePair<string, string>>();

    /// <summary>
    /// The properties with a warning.
    /// </summary>
    public List<KeyValuePair<string, string>> Warnings { get; } = new List<KeyValuePair<string, string>>();
  }
}

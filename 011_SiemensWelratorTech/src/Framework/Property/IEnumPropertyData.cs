using System.Collections.Generic;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The items an enumeration property offers.
  /// </summary>
  public interface IEnumPropertyData
  {
    IEnumerable<IEnumItem> Items { get; }
  }
}

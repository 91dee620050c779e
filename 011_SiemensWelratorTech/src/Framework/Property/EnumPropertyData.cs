using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A fixed item list of an enumeration property; a value that is none of the items is an error.
  /// </summary>
  public class EnumPropertyData : EnumNoDefaultErrorInfoCalculator, IEnumPropertyData
  {
    private readonly List<IEnumItem> m_Items;

    public EnumPropertyData(IEnumerable<IEnumItem> items)
    {
      m_Items = items.ToList();
    }

    public IEnumerable<IEnumItem> Items => m_Items;
  }
}

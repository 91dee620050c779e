using System.Linq;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// Gives an error text when an enumeration property's value is none of its items.
  /// </summary>
  public class EnumNoDefaultErrorInfoCalculator
  {
    private readonly ITfpProperty m_Property;

    public EnumNoDefaultErrorInfoCalculator(ITfpProperty property)
    {
      m_Property = property;
    }

    /// <summary>Null when the value is one of the items or there is no item list.</summary>
    public string Calculate()
    {
      if (m_Property.EnumerationData == null || !m_Property.HasValue)
      {
        return null;
      }
      object value = m_Property.Value;
      bool known = m_Property.EnumerationData.Items.Any(i => Equals(i.Value, value));
      return known ? null : m_Property.PropertyName + ": " + value + " is no item of the list";
    }
  }
}

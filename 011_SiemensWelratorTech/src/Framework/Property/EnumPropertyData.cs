using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A fixed item list of an enumeration property; a value that is none of the items is an error
  /// unless the list allows other values.
  /// </summary>
  public class EnumPropertyData : EnumNoDefaultErrorInfoCalculator, IEnumPropertyData
  {
    private readonly List<IEnumItem> m_Items;

    public EnumPropertyData(IEnumerable<IEnumItem> items)
      : this(items, false)
    {
    }

    /// <summary>An item list; when otherValuesAllowed, a value outside the list is no error.</summary>
    public EnumPropertyData(IEnumerable<IEnumItem> items, bool otherValuesAllowed)
    {
      m_Items = items.ToList();
      OtherValuesAllowed = otherValuesAllowed;
    }

    public bool OtherValuesAllowed { get; }

    public override Siemens.Automation.Basics.DataBinding.IErrorInfo GetErrorInfo(ITfpProperty property)
    {
      return OtherValuesAllowed ? null : base.GetErrorInfo(property);
    }

    public IEnumerable<IEnumItem> Items => m_Items;

    /// <summary>The items given by value and the key of their text in a resource class.</summary>
    public EnumPropertyData(IDictionary<IConvertible, string> valueKeys, Type resourceType)
      : this(valueKeys.Select(item => (IEnumItem)new EnumItem(item.Key, new Siemens.Automation.Basics.MultiLanguageString(item.Value, resourceType))))
    {
    }
  }
}

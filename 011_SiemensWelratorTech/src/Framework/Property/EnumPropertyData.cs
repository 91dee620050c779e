using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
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

    /// <summary>The values, each with the key of its text in a resource class.</summary>
    public EnumPropertyData(IDictionary<IConvertible, string> valueKeys, Type resourceType)
      : this(valueKeys.Select(item => (IEnumItem)new EnumItem(item.Key, new MultiLanguageString(item.Value, resourceType))))
    {
      ValueKeys = valueKeys;
      ResourceType = resourceType;
    }

    public IDictionary<IConvertible, string> ValueKeys { get; }

    public Type ResourceType { get; }

    /// <summary>The text of a value; null for a value that is not among the items.</summary>
    public MultiLanguageString GetText(object value)
    {
      return m_Items.FirstOrDefault(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString()))?.DisplayText;
    }
  }
}

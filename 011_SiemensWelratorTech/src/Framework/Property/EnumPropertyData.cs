using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The values an enumeration property may take, each with the key of its text in a resource
  /// class.
  /// </summary>
  public class EnumPropertyData : IEnumPropertyData
  {
    public EnumPropertyData(IDictionary<IConvertible, string> valueKeys, Type resourceType)
    {
      ValueKeys = valueKeys;
      ResourceType = resourceType;
    }

    public IDictionary<IConvertible, string> ValueKeys { get; }

    public Type ResourceType { get; }

    public IEnumerable<IEnumItem> Items => ValueKeys.Select(item => (IEnumItem)new EnumItem(item.Key, new MultiLanguageString(item.Value, ResourceType)));

    /// <summary>The text of a value; null for a value that is not among the items.</summary>
    public MultiLanguageString GetText(object value)
    {
      foreach (KeyValuePair<IConvertible, string> item in ValueKeys)
      {
        if (Equals(Convert.ChangeType(item.Key, value?.GetType() ?? item.Key.GetType()), value))
        {
          return new MultiLanguageString(item.Value, ResourceType);
        }
      }
      return null;
    }
  }
}

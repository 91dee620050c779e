using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The base of an enumeration's item list that also judges a value: a value that is none of
  /// the items (there is no default item to fall back to) is an error.
  /// </summary>
  public class EnumNoDefaultErrorInfoCalculator
  {
    /// <summary>Null when the value is one of the items, else the error text.</summary>
    public virtual IErrorInfo GetErrorInfo(ITfpProperty property)
    {
      var data = this as IEnumPropertyData;
      if (data == null || property == null || !property.HasValue)
      {
        return null;
      }
      object value = property.Value;
      bool known = data.Items.Any(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString()));
      return known ? null : new TfRolloutInfo(new MultiLanguageString(property.BaseName + ": " + value), ErrorState.Error);
    }
  }
}

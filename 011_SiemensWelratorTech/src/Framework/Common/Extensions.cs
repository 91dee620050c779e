using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.Framework.Common
{
  /// <summary>
  /// Helpers on property adapters.
  /// </summary>
  public static class Extensions
  {
    /// <summary>
    /// The localized name of a property: the name its localization gives, else its technical name.
    /// </summary>
    public static MultiLanguageString GetLocalizedName(this IPropertyAdapter propertyAdapter, ITypeDescriptorContext context = null)
    {
      var localization = Util.GetInterface<IPropertyLocalization>(propertyAdapter);
      return localization?.GetAttributeName(context) ?? new MultiLanguageString(propertyAdapter.PropertyName);
    }
  }
}

/*
 * Extension helpers for property adapters and tooltips: they resolve an adapter's localizable
 * name, turn a tooltip provider into a ToolTipInfo, and reset a property by writing an empty
 * string.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Siemens.Welrator.Tech.TmBase.Utilities
{
  /// <summary>
  /// Extension methods for 
  /// <see cref="T:Siemens.Automation.Basics.DataBinding.IPropertyAdapter">IPropertyAdapter</see> 
  /// and others.
  /// </summary>
  [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Reviewer: there is no reasonable order.")]
  internal static class DataBindingExtensions
  {
    /// <summary>
    /// Gets the localizable name of the <see cref="IPropertyAdapter" />.
    /// </summary>
    /// <param name="propertyAdapter">The property adapter.</param>
    public static MultiLanguageString GetLocalizableName(this IPropertyAdapter propertyAdapter)
    {
      // Uses the adapter itself when it implements IPropertyLocalization, and otherwise asks it
      // for the service. An adapter that is not an IServiceProvider makes the explicit cast throw.
      IPropertyLocalization propertyLocalization = propertyAdapter as IPropertyLocalization ??
        ((IServiceProvider)propertyAdapter).GetService(typeof(IPropertyLocalization)) as IPropertyLocalization;

      if (propertyLocalization == null)
        return null;

      // The descriptor context has no container, only the adapter.
      return propertyLocalization.GetAttributeName(new PETypeDescriptorContext(null, propertyAdapter));
    }

    /// <summary>
    /// Copies the tooltip text, the cascaded info and the width into a new ToolTipInfo.
    /// </summary>
    internal static ToolTipInfo ToToolTipInfo(this IToolTipServiceProvider toolTipServiceProvider)
    {
      ToolTipInfo toolTipInfo = new ToolTipInfo(toolTipServiceProvider.MultiLanguageToolTipText, toolTipServiceProvider.MultiLanguageCascadedInfo);
      toolTipInfo.ToolTipWidth = toolTipServiceProvider.ToolTipWidth;
      return toolTipInfo;
    }

    /// <summary>
    /// Resets to default.
    /// </summary>
    /// <param name="property">The property.</param>
    internal static void ResetToDefault(this IPropertyAdapter property)
    {
      // Writes an empty string through SetValueWithoutCommand.
      property.SetValueWithoutCommand(string.Empty);
    }
  }
}

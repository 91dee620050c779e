/*
 * Serves the Common.SetProperty command: it writes a new value through a property adapter and
 * supplies the undo texts for that change. Execute and GetDescription both read the adapter from
 * the command argument PropertyAdapter and the value from NewValue, and throw ArgumentException
 * when the adapter is absent or of another type. The undo text comes from the adapter's
 * ICustomUndoDescriptionProvider when it offers one; otherwise it is built from the localized
 * property name and the new value converted by the adapter's TypeConverter.
 */
#region Using directives

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TechModules.Resources;

using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using System.Globalization;

#endregion

namespace Siemens.Welrator.Tech.TechModules.Common
{
  internal sealed class SetPropertyExecutor : ICommandTarget
  {
    #region ICommandTarget Members

    public bool IsResponsible(ICommand command)
    {
      if (command == null)
        throw new System.ArgumentNullException("command");
      // Only the command id decides responsibility; the arguments are not checked here, so a
      // missing adapter first shows up in Execute.
      return command.CommandID.Equals(Constants.Commands.CommonSetProperty);
    }

    public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUI)
    {
      // The command is reported enabled and handled whatever it carries; a null updateUI is just
      // skipped.
      if (updateUI != null)
        updateUI.Enabled = true;

      return true;
    }

    public CommandResult Execute(ICommand command)
    {
      if (command == null)
        throw new System.ArgumentNullException("command");

      var propertyAdapter = command.Arguments["PropertyAdapter"] as IPropertyAdapter;
      if (propertyAdapter == null)
        throw new System.ArgumentException(string.Format("No PropertyAdapter is passed to command '{0}'", command.CommandID));

      // NewValue is passed on unchecked, so null reaches the adapter as is.
      var newValue = command.Arguments["NewValue"];
      try
      {
        propertyAdapter.SetValueWithoutCommand(newValue);
      }
      catch(Siemens.Automation.ObjectFrame.CancelOperationException)
      {
        // A cancel raised by the adapter becomes an aborted result instead of propagating to the
        // caller.
        return new CommandResult(CommandReturnCodes.CommandAborted);
      }

      return new CommandResult(CommandReturnCodes.Successful);
    }

    /// <summary>
    /// Returns <c>SameAsPrecondition</c>
    /// </summary>
    public TargetUndoBehavior GetUndoBehavior(ICommand command)
    {
      return TargetUndoBehavior.SameAsPrecondition;
    }

    /// <summary>
    /// Returns <c>null</c>
    /// </summary>
    /// <param name="command">ignored</param>
    public string CreateMacro(ICommand command)
    {
      return null;
    }

    /// <summary>
    /// Return the description of the modification for undo.
    /// </summary>
    public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, 
      out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
    {
      if (command == null)
        throw new System.ArgumentNullException("command");

      var propertyAdapter = command.Arguments["PropertyAdapter"] as IPropertyAdapter;
      if (propertyAdapter == null)
        throw new System.ArgumentException(string.Format("No PropertyAdapter is passed to command '{0}'", command.CommandID));

      var undoDescriptionProvider = propertyAdapter.GetService(typeof(ICustomUndoDescriptionProvider)) as ICustomUndoDescriptionProvider;
      if (undoDescriptionProvider != null)
      {
        // Take description of command arg if the adapter supports this
        simpleDescription = undoDescriptionProvider.GetSimpleDescription();
        detailedDescription = undoDescriptionProvider.GetDetailedDescription();
        tooltipText = undoDescriptionProvider.GetToolTiptext();
      }
      else
      {
        // Create default descriptions from prop values
        var context = new PETypeDescriptorContext(null, propertyAdapter);

        object value;
        object newValue = command.Arguments["NewValue"];
        var cultureInfo = CultureInfo.CurrentUICulture;
        // Conversion order: null becomes an empty string; otherwise a conversion to
        // MultiLanguageString is preferred, then one to string, and ToString is the last resort.
        // For example, a converter that can only produce strings yields the value's string form
        // for the current UI culture.
        if (newValue == null)
          value = string.Empty;
        else if (propertyAdapter.TypeConverter.CanConvertTo(context, typeof(MultiLanguageString)))
          value = propertyAdapter.TypeConverter.ConvertTo(context, cultureInfo, newValue, typeof(MultiLanguageString));
        else if (propertyAdapter.TypeConverter.CanConvertTo(context, typeof(string)))
          value = propertyAdapter.TypeConverter.ConvertTo(context, cultureInfo, newValue, typeof(string));
        else
          value = newValue.ToString();

        var propertyName = GetPropertyName(propertyAdapter);

        simpleDescription = new MultiLanguageString("Text_Set_property_simple_description", typeof(Resources.CommonResource), propertyName, value);
        // The same text instance serves as simple, detailed and tooltip description.
        detailedDescription = simpleDescription;
        tooltipText = simpleDescription;
      }
    }

    /// <summary>
    /// Returns the localized property name
    /// </summary>
    private static MultiLanguageString GetPropertyName(IPropertyAdapter propertyAdapter)
    {
      var localization = propertyAdapter.GetService(typeof(IPropertyLocalization)) as IPropertyLocalization;
      if (localization != null)
        return localization.GetAttributeName(new PETypeDescriptorContext(null, propertyAdapter));

      // Without a localization service the raw property name is converted to a
      // MultiLanguageString.
      return (MultiLanguageString)propertyAdapter.PropertyName;
    }

    #endregion    
  }
}

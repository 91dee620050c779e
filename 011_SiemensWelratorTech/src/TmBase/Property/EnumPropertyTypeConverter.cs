using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Property
{
  /// <summary>
  /// Converts a <see cref="IConvertible"/> to the text resources defined by <see cref="IEnumPropertyData"/>.
  /// </summary>
  public class EnumPropertyTypeConverter : TypeConverter
  {
    // ReSharper disable once UseNameofExpression
    private static readonly TypeConverter s_Instance = new EnumPropertyTypeConverter();

    /// <summary>
    /// Get an instance of the converter.
    /// </summary>
    public static TypeConverter Instance => s_Instance;

    // Instance cannot be created with new().
    private EnumPropertyTypeConverter()
    {
    }

    /// <inheritdoc />
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      //context can be null
      return (GetEnumDescription(context) != null);
    }

    /// <inheritdoc />
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      // Always exclusive, whatever the data's own Exclusive flag says.
      return true;
    }

    /// <inheritdoc />
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      //context can be null
      var enumPropertyData = GetEnumDescription(context);
      if (enumPropertyData != null && enumPropertyData.Items != null)
      {
        // Invalid items are dropped from the offered list, but ConvertTo can still match them for
        // display.
        var values = enumPropertyData.Items.Where(i => i.IsValid).ToArray();
        return new StandardValuesCollection(values);
      }

      // An empty list of values is returned when there is no enum data, so callers never get null.
      return new StandardValuesCollection(new string[] { });
    }

    /// <inheritdoc />
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == null)
      {
        throw new ArgumentNullException(nameof(sourceType));
      }

      // Accepts any type that implements IEnumItem, not only EnumItem, by checking its interfaces.
      return sourceType == typeof(string)
        || sourceType == typeof(MultiLanguageString)
        || sourceType.GetInterfaces().Contains(typeof(IEnumItem));
    }

    /// <inheritdoc />
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (culture == null)
      {
        throw new ArgumentNullException(nameof(culture));
      }

      object converted = null;
      if (value is IEnumItem)
      {
        converted = (value as IEnumItem).Value;
      }
      else if (value is string || value is MultiLanguageString)
      {
        var enumPropertyData = GetEnumDescription(context);
        if (enumPropertyData != null)
        {
          // With the invariant culture the text is read as a raw value of the property type, not
          // as an item description.
          if (culture.Equals(CultureInfo.InvariantCulture))
          {
            // ReSharper disable once UsePatternMatching
            if (context is PETypeDescriptorContext petc)
            {
              var pa = petc.PropertyAdapter;
              try
              {
                // For example "1" with an Int32 property gives 1; the value is not checked against
                // the items.
                converted = Convert.ChangeType(value.ToString(), pa.PropertyType);
              }
              catch (FormatException)
              {
                Trace.TraceError("Can't convert '{0}' to {1}", value, pa.PropertyType.Name);
                converted = null;
              }
            }
          }
          else
          {
            IEnumItem enumItem;
            if (value is MultiLanguageString)
            {
              // Descriptions are compared as objects here but as their texts below, so the same
              // text can match in one branch and not the other.
              enumItem = enumPropertyData.Items.ToList().Find(item => item.Description.Equals(value));
            }
            else
            {
              enumItem = enumPropertyData.Items.ToList().Find(item => item.Description.ToString().Equals(value.ToString()));
            }

            // With no matching description, converted stays null and the base converter gets the
            // value.
            if (enumItem != null)
            {
              converted = enumItem.Value;
            }
          }
        }
      }

      // Casts the context with no check, so a non-null result with any other context type throws
      // InvalidCastException.
      return converted != null ? Convert.ChangeType(converted, ((PETypeDescriptorContext)context).PropertyAdapter.PropertyType) : base.ConvertFrom(context, culture, value);
    }

    /// <inheritdoc />
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return destinationType == typeof(string) || destinationType == typeof(MultiLanguageString);
    }

    /// <inheritdoc />
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      // Special case 
      if (value == null)
      {
        // A null value always gives an empty string, even when MultiLanguageString is asked for
        // and before the type check.
        return string.Empty;
      }

      if (destinationType == null)
      {
        throw new ArgumentNullException(nameof(destinationType));
      }

      // Casts before any check, so this method needs a PETypeDescriptorContext for every non-null
      // value.
      var pa = ((PETypeDescriptorContext)context).PropertyAdapter;
      if (value.GetType() == destinationType)
      {
        // A value that already has the target type is returned unchanged, so a string asked as
        // string never reaches the item lookup.
        return value;
      }

      var targetType = pa.PropertyType;
      IEnumItem enumItem = null;
      var enumPropertyData = GetEnumDescription(context);
      if (value is IEnumItem)
      {
        enumItem = value as IEnumItem;
      }
      else if (enumPropertyData != null)
      {
        if (value is string && destinationType == typeof(MultiLanguageString))
        {
          // In case the display value of enum item is a enum variable, such as command ${Text.Value}.
          // The display value should be determined by the text of enum variable's value.
          enumItem = enumPropertyData.Items.ToList().Find(item => ((IConvertible)Convert.ChangeType(item.Value, targetType)).ToString(CultureInfo.InvariantCulture).Equals((string)value, StringComparison.InvariantCultureIgnoreCase));
        }
        else
        {
          // Only valid items match here; a value that cannot be changed to an item's type throws
          // rather than skipping that item.
          enumItem = enumPropertyData.Items.ToList().Find(item => item.Value.Equals(Convert.ChangeType(value, item.Value.GetType())) && item.IsValid);
        }


        // In case the valid item can't be found, use the value without validation.
        if (enumItem == null)
        {
          // Ignore the item is valid.
          // In case the value from online is not in the enum item list, the value should still be displayed.
          enumItem = enumPropertyData.Items.ToList().Find(item => item.Value.Equals(value));
        }
      }

      if (enumItem != null)
      {
        if (destinationType == typeof(MultiLanguageString))
        {
          return enumItem.Description;
        }

        if (destinationType == typeof(string))
        {
          // Invariant culture gives the raw value as text; any other culture gives the localized
          // description.
          return culture == CultureInfo.InvariantCulture ? ((IConvertible)Convert.ChangeType(enumItem.Value, targetType)).ToString(culture) : enumItem.Description.ToString();
        }
      }
      // An unmatched value shows as an empty string rather than throwing.
      if (destinationType == typeof(MultiLanguageString) || destinationType == typeof(string))
      {
        return string.Empty;
      }
      throw new NotSupportedException($"Can't convert '{value}[{value.GetType()}]' to {destinationType}");
    }

    // ReSharper disable once RedundantNameQualifier
    // Returns null, if the IEnumPropertyData is not supported.
    private static IEnumPropertyData GetEnumDescription([SuppressMessage(Constants.MicrosoftDesignRules, Constants.Ca2204ITypeDescriptorContextValid, Justification = Constants.Ca2204IsInvalidDueToStrongTyping)] ITypeDescriptorContext context)
    {
      // ReSharper disable once UsePatternMatching
      if (context is PETypeDescriptorContext petc)
      {
        // Only a PETypeDescriptorContext can supply enum data; any other context, or null, gives
        // null.
        return petc.PropertyAdapter.GetService(typeof(IEnumPropertyData)) as IEnumPropertyData;
      }
      return null;
    }

  }
}

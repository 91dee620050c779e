using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Property
{
  /// <summary>
  /// Provides a method which validates if the input value belongs to the <see cref="IEnumPropertyData"/> item collection.
  /// </summary>
  public static class EnumPropertyValidation
  {
    /// <summary>
    /// One shared message object, used for every call that passes no message of its own.
    /// </summary>
    private static readonly MultiLanguageString s_ErrorMessage = new MultiLanguageString("Text_Value_Outside_Enumeration_List", typeof(CommonResource));

    /// <summary>
    /// Validate the input is in the item collection of <see cref="IEnumPropertyData"/>.
    /// </summary>
    /// <exception cref="ArgumentNullException"/>
    /// <param name="inputValue">The input value which will be evaluated </param>
    /// <param name="typeContext">The context of the property</param>
    /// <param name="cultureInfo">The culture info of the input value. For current version this argument is not used.</param>
    /// <param name="errorInfo">The error info which will be updated if the input value is not in the enum item collection.</param>
    /// <returns>Always return true, because the input string can be convert to some enum item, e.g "1", "ON".</returns>
    [SuppressMessage(Constants.MicrosoftGeneral, Constants.Ca2201DoNotRaiseReservedExceptionTypes, Justification = Constants.NotSupportedExInvalidArgument)]
    [SuppressMessage(Constants.MicrosoftGeneral, Constants.Ca1303DoNotPassLiteralsAsLocalizedParameters, Justification = Constants.NotSupportedExNoLocalizationNeeded)]
    [SuppressMessage(Constants.MicrosoftDesignRules, Constants.Ca2204ITypeDescriptorContextValid, Justification = Constants.Ca2204IsInvalidDueToStrongTyping)]
    public static bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
    {
      // Passes null so that a failed check reports the shared message.
      return ValidateValue(inputValue, typeContext, cultureInfo, errorInfo, null);
    }

    // Should always call with (..., null) to get the error message of collection.
    private static bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo, MultiLanguageString errMsg)
    {
      if (errorInfo == null)
      {
        throw new ArgumentNullException(nameof(errorInfo));
      }

      // Casts with no check; a context that is not IPETypeDescriptorContext throws
      // InvalidCastException.
      var propertyAdapter = ((IPETypeDescriptorContext)typeContext).PropertyAdapter;
      // The service is tried first, then the adapter itself as the enum data.
      var enumPropertyData = propertyAdapter.GetService(typeof(IEnumPropertyData)) as IEnumPropertyData ?? propertyAdapter as IEnumPropertyData;
      if (enumPropertyData == null)
      {
        // No enum data at all is a setup error and throws, unlike a bad value, which only sets an
        // error.
        throw new NotSupportedException($"Property using {typeof(EnumPropertyValidation).Name} should support {typeof(IEnumPropertyData)} interface!\r\n" + $"Property: {propertyAdapter.PropertyName}");
      }

      IEnumItem result = null;
      if (inputValue != null)
      {
        try
        {
          if (enumPropertyData.Items != null)
          {
            // Only valid items count; the input is changed to each item's type first, so "1"
            // matches the Int32 item 1.
            result = enumPropertyData.Items.ToList().Find(i => i.IsValid && i.Value.Equals(Convert.ChangeType(inputValue, i.Value.GetType())));
          }
        }
        catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
        {
          // A value that cannot be changed to the item type is treated as no match rather than thrown.
          result = null;
        }
      }

      // Null input and no match both take the error branch below.
      if (result != null)
      {
        errorInfo.ErrorState = ErrorState.Fine;
        errorInfo.ErrorDescription = string.Empty;
      }
      else
      {
        // The error is recorded on errorInfo; the result below stays true either way.
        errorInfo.SetError(errMsg ?? s_ErrorMessage);
      }

      // The result is always true; callers must read errorInfo to see whether the value was found.
      return true;
    }
  }
}

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework;
using System.Diagnostics.CodeAnalysis;

namespace Siemens.Welrator.Tech.TechModules
{
  /// <summary>
  /// This class contains common functionality for implementations of <see cref="ITechConsistencyCheck"/> interface.
  /// </summary>
  internal abstract class TechConsistencyCheckBase : ITechConsistencyCheck
  {
#pragma warning disable 1591
    public abstract bool IsHwConnectionConsistent(ICoreObject coreObject);
#pragma warning restore 1591

    /// <summary>
    /// Gets the error info of the property and checks if it's not an error.
    /// </summary>
    /// <param name="property">The given property.</param>
    /// <returns>True if the property is ok, false in case of an error.</returns>
    protected bool IsPropertyOk(IPropertyAdapter property)
    {
      // Warnings count as OK; only the Error state fails the check.
      return GetErrorInfo(property).ErrorState != ErrorState.Error;
    }

    /// <summary>
    /// Gets the error info of the property - tries to get IErrorInfo-interface.
    /// If it's impossible, the error will be calculated explicitly by
    /// IPropertyValidateValue.
    /// </summary>
    /// <param name="propertyAdapter">The given property.</param>
    /// <returns>The error info of the property.</returns>
    private static IErrorInfo GetErrorInfo(IPropertyAdapter propertyAdapter)
    {
      // Properties that expose no error info are validated on demand against their current value
      // in the current UI culture.
      IErrorInfo errorInfo = ServiceProviderHelper.AccessService<IErrorInfo>(propertyAdapter);

      if (errorInfo == null)
      {
        // A fresh info object is used so that a property without a validator keeps the default
        // state of this object.
        errorInfo = new TfRolloutInfo();

        IPropertyValidateValue validator = ServiceProviderHelper.AccessService<IPropertyValidateValue>(propertyAdapter);
        if (validator != null)
        {
          PETypeDescriptorContext context = new PETypeDescriptorContext(null, propertyAdapter);

          validator.ValidateValue(propertyAdapter.PropertyValue, context, System.Globalization.CultureInfo.CurrentUICulture, errorInfo);
        }
      }

      return errorInfo;
    }
  }
}

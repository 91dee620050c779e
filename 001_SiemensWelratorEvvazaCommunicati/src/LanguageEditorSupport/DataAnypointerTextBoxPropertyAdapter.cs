using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// PropertyAdapter for TextBoxes Supporting AnyPointer Adapters.
    /// </summary>
    internal class DataAnypointerTextBoxPropertyAdapter : AbstractDataAnypointerPropertyAdapter
    {
        /// <summary>
        /// Event for request-data
        /// </summary>
        public override event RequestAnyPointerPropertyAdapterDataDelegate RequestData;

        /// <summary>
        /// Event for any pointer changes
        /// </summary>
        public override event EventHandler AnyPointerPropertyAdapterChanged;

        public DataAnypointerTextBoxPropertyAdapter(IWizardPropertyPageSupport propertyPageSupport, string propId, DataAnypointerPropertyContainer container) : base(propertyPageSupport, propId, container) { }

        #region AbstractDataAnypointerPropertyAdapter Member

        /// <summary>
        /// Event for IsRequired handling
        /// </summary>
        public override event IsAnyPointerPropertyAdapterRequiredDelegate AnyPointerPropertyAdapterRequired
        {
            // Handlers are discarded, so the container's required check is never called through
            // this adapter.
            add { }
            remove { }
        }

        /// <summary>
        /// Event to validate OK-status if lengths == 0
        /// </summary>
        public override event IsAnyPointerPropertyAdapterValidValueDelegate AnyPointerPropertyAdapterValidValue;
      
       /// <summary>
       /// Test method for the property Valid
       /// </summary>
       /// <param name="valueToValidate">Value to validate</param>
       /// <param name="dataType">Datatype of the value to validate</param>
       /// <param name="errorInfo">Will be filled with the error-information</param>
       /// <returns>True, only if valid; False, otherwise</returns>
       /// <remarks>Overriden to use the value that has to be validated</remarks>
       public override bool IsValid(string valueToValidate, IBLDataType dataType, IErrorInfo errorInfo)
       {
            // On success the old error text is cleared. On failure the base class fills in the
            // error information.
            if (ValidateValue(valueToValidate))
            {
                errorInfo.ErrorState = ErrorState.OK;
                errorInfo.ErrorDescription = string.Empty;
                return true;
            }
            else
            {
                errorInfo.ErrorState = ErrorState.Error;
                return base.IsValid(valueToValidate, dataType, errorInfo);
            }
        }


        /// <summary>
        /// Validation Property 
        /// </summary>
        public override bool Valid
        {
            get
            {
                // Valid only when the field is non-empty. The container builds its value from
                // valid fields only.
                return ValidateValue(Value);
            }
        }

        /// <summary>
        /// Method for validation if a value is correct
        /// </summary>
        /// <param name="inputValue">value to test</param>
        /// <param name="typeContext">context for the type-converter</param>
        /// <param name="cultureInfo">used culture</param>
        /// <param name="errorInfo">recieves the information about error (in newer versions)</param>
        /// <returns>True, if the value is valid</returns>
        public override bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            string errorMessage = string.Empty;
            bool isValid = false;

            // With no validation handler attached, every value is invalid.
            if (AnyPointerPropertyAdapterValidValue != null)
            {
                isValid = AnyPointerPropertyAdapterValidValue(this, inputValue, out errorMessage);
            }

            // A null errorInfo just returns the result.
            if (errorInfo == null)
            {
                return isValid;
            }

            if (isValid)
            {
                // Only the state is reset here; an earlier description is left as it is.
                errorInfo.ErrorState = ErrorState.OK;
            }
            else
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = errorMessage;
            }
            return isValid;
        }

        protected virtual bool ValidateValue(object value)
        {
            // Checks the given value, not the field's current text.
            return !string.IsNullOrEmpty(value as string);
        }
        #endregion

        #region AbstractPropertyAdapter Member

        /// <summary>
        /// Accepts any pattern; only checks that one is given
        /// </summary>
        /// <param name="pattern">regex pattern</param>
        public override void SetRegexPattern(string pattern)
        {
            // The pattern is not used; only null is rejected.
            if (pattern == null)
            {
                throw new ArgumentNullException(nameof(pattern));
            }
        }
        #endregion

        #region IAnyPointerPropertyAdapter Member

        /// <summary>
        /// Emptying the field makes the next PropertyValue read ask the container again.
        /// </summary>
        public override void ClearCachedData()
        {
            // delete the cached value
            Value = null;

            // update property for clearning the cache
            PropertyAdapterUpdateEventArgs eventArgs = new PropertyAdapterUpdateEventArgs(true, false);
            OnPropertyChanged(eventArgs);
        }

        /// <summary>
        /// Property for the Type converter, always null
        /// </summary>
        public override TypeConverter TypeConverter
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Value of the property
        /// </summary>
        public override object PropertyValue
        {
            get
            {
                string value = Value;

                // The container is asked whenever a handler is attached, so a reset it forces
                // replaces a typed value too.
                if (RequestData == null)
                {
                    return value;
                }

                // call callback to get any pointer property
                string upperValue = value?.ToUpper(CultureInfo.InvariantCulture) ?? string.Empty;
                bool forceReplace = false;
                string any = RequestData?.Invoke(this, out forceReplace);

                // Necessary that the ANYPOINTER 'resets' to define values
                string anyUpper = any?.ToUpper(CultureInfo.InvariantCulture) ?? string.Empty;
                // Cached when the container forces it or returns a non-empty part without "P#".
                // Example: stored "P#M10.0 BYTE 4", empty type field, returns "BYTE", which is
                // cached. Values containing "P#" are returned but not cached.
                if (forceReplace || (anyUpper.Length > 0 && !anyUpper.Equals(upperValue) && !anyUpper.Contains("P#")))
                {
                    value = any;
                    Value = value;
                }
                return value;
            }
            set
            {
                // Null writes are ignored and raise no change.
                if (value == null)
                {
                    return;
                }

                Value = value.ToString();
                // Every non-null write makes the container rebuild and store the pointer value.
                AnyPointerPropertyAdapterChanged?.Invoke(this, new EventArgs());
            }
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ICustomFacadeFactory))
            {
                return this;
            }

            return base.GetService(serviceType);
        }
        #endregion
    }
}

/*
 * Defines a wizard property adapter contract on top of IPropertyAdapter and a validation adapter
 * interface, covering the value with its name, owner, type, converter and editor, display flags,
 * change and validity state, a change event, validation and refresh.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications
{
    public interface IWizardPropertyAdapterBase : IPropertyAdapter, Siemens.Welrator.Evvaza.Communications._Interfaces.IValidationPropertyAdapter
    {
        object Value { get; set; }
        void SetOnlineService(IWizardOnlineService onlineService);
        bool ReadOnly { get; }
        bool Browsable { get; set; }
        bool Enable { get; set; }
        string PropertyName { get; }
        object PropertyOwner { get; }
        Type PropertyType { get; }
        object PropertyValue { get; set; }
        bool ReadOnlyInternal { get; set; }
        void SetValueWithoutCommand(object value);
        TypeConverter TypeConverter { get; }
        object TypeEditor { get; }
        event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;
        /// <summary>
        /// Callers may omit errorInfo, which then arrives as null, so implementations must cope
        /// without an error sink.
        /// </summary>
        bool ValidateValue(object inputValue, IErrorInfo errorInfo = null);
        bool Changed { get; }
        bool IsValid { get; }
        bool IgnoreValidation { get; set; }
        bool AdapterChanged { get; set; }
        /// <summary>
        /// A call with no arguments requests PropertyChangedReason.AllChanges, with no
        /// visual-property update and null errorInfo.
        /// </summary>
        void Refresh(PropertyChangedReason changeReason = PropertyChangedReason.AllChanges, bool updateVisualProperties = false, IErrorInfo errorInfo = null);
    }
}

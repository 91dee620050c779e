/*
 * An operand property adapter that adds autocompletion and an optional caller-supplied validation
 * to the command-based adapter. It uses the property name without its "tag_" prefix to ask the
 * page support whether the property is required and whether it has intellisense data. A required
 * property starts out invalid. Whenever IsValid changes, ValidChanged is raised.
 */
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.PlcLanguages.TagService;
using System;
using System.ComponentModel;
using System.Globalization;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    internal class OperandPropertyAdapter<T> : CommandBasedPropertyAdapter<T>, IServiceProvider, IAutoCompletionService
    {
        private readonly SecondLevelValidation m_SecondLevelValidation;
        private readonly IPropertyPageSupport m_PropertyPageSupport;
        private readonly bool m_IsRequired;
        private bool m_IsValid;

        public bool AutoComplete { get; set; } = true;


        public OperandPropertyAdapter([NotNull] string propertyAdapterName, AdapterGetHandler<T> getHandler,
            AdapterSetHandler<T> setHandler, [NotNull] ICommandHelper commandHelper, Type resources,
            TypeConverter typeConverter = null, bool readOnly = false, SecondLevelValidation validation = null,
            IChangeable notifier = null, IPropertyPageSupport pageSupport = null)
            : base(propertyAdapterName, getHandler, setHandler, commandHelper, resources, typeConverter, readOnly, validation, notifier)
        {
            m_SecondLevelValidation = validation;
            m_PropertyPageSupport = pageSupport;
            // "tag_Start" is looked up as "Start". Without page support, or with any answer other
            // than true, the property is not required.
            m_IsRequired = m_PropertyPageSupport?.GetRequired(PropertyName.Replace("tag_",string.Empty)) == true;
            // A required operand counts as invalid until something sets IsValid to true, while an
            // optional one starts out valid.
            m_IsValid = !m_IsRequired;
        }

        public object GetService(Type serviceType)
        {
            // Only the autocompletion provider is handled here. Any other request, or a property
            // without intellisense support, goes to the base adapter.
            if (serviceType == typeof(IAutoCompletionSolutionProvider))
            {
                var intellisenseSupport = m_PropertyPageSupport?.GetIntellisenseSupport(PropertyName.Replace("tag_", string.Empty));
                if (intellisenseSupport != null)
                {
                    return intellisenseSupport.SolutionProvider;
                }
            }

            return base.GetService(serviceType);
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // With no second-level validator, every input is accepted.
            if (m_SecondLevelValidation == null)
            {
                return true;
            }

            // The delegate receives this adapter as well, so it can read the property name or set
            // IsValid.
            return m_SecondLevelValidation(inputValue, errorInfo, this);
        }

        public string[] RetrieveCompletomaticList()
        {
            var intellisenseSupport = m_PropertyPageSupport?.GetIntellisenseSupport(PropertyName.Replace("tag_", string.Empty));
            // Null means that no completion list is available, because there is either no page
            // support or no intellisense for this property.
            if (intellisenseSupport == null)
            {
                return null;
            }

            IIntellisenseKeyword[] words = new IIntellisenseKeyword[intellisenseSupport.Keywords.Count];
            string[] prop = new string[words.Length];
            // Copies the keywords into an array of the same size, so later changes to the
            // collection do not affect this list.
            intellisenseSupport.Keywords.CopyTo(words, 0);
            if (words != null)
            {
                words.CopyTo(prop, 0);
            }
            return prop;
        }

        public bool AutoRestrict { get; set; }
        public bool CaseSensitive { get; set; }

        public bool IsValid
        {
            get { return m_IsValid; }
            set
            {
                // The event is raised only on a real change, so setting the same value again stays
                // silent.
                if (m_IsValid != value)
                {
                    m_IsValid = value;
                    OnValidChanged(value, new PropertyChangedEventArgs(PropertyName));
                }
            }
        }

        public event EventHandler<PropertyChangedEventArgs> ValidChanged;

        protected virtual void OnValidChanged(bool value, PropertyChangedEventArgs args)
        {
            ValidChanged?.Invoke(this, args);
        }

    }
}

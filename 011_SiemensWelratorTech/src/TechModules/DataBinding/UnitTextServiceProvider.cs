/*
 * Supplies a property's unit text, either as a fixed multi-language string or by calling a
 * callback with a property container on each request. Each constructor sets only one of the two
 * sources.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    internal class UnitTextServiceProvider : IUnitTextServiceProvider
    {
        private readonly MultiLanguageString m_UnitText;

        private readonly Func<IPropertyContainer, MultiLanguageString> m_DynamicUnitText;

        private readonly IPropertyContainer m_PropertyContainer;

       public UnitTextServiceProvider(MultiLanguageString unitText)
        {
            m_UnitText = unitText;
        }

       public UnitTextServiceProvider(Func<IPropertyContainer, MultiLanguageString> unitTextProvider, IPropertyContainer propertyContainer)
       {
           m_DynamicUnitText = unitTextProvider;
           m_PropertyContainer = propertyContainer;
       }

        public bool IsUnitAvailable(ITypeDescriptorContext typdeDescriptorContext)
        {
            return (m_UnitText != null) || (m_DynamicUnitText != null);
        }

        public object GetUnitText(ITypeDescriptorContext typdeDescriptorContext, CultureInfo cultureInfo)
        {
            // Fixed text takes precedence. Otherwise the callback runs on each call, so the text
            // follows the container's current state.
            return m_UnitText ?? m_DynamicUnitText(m_PropertyContainer);
        }
    }
}

/*
 * Answers a property grid's questions about prompt text for a property, using delegates supplied
 * by the caller. Both questions unwrap the descriptor context to the property's data adapter and
 * pass it to those delegates. The prompt comes from a per-adapter delegate or from a fixed text id
 * resolved in a resource type, depending on which constructor was used.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    internal class PromptTextServiceProvider : IPromptTextServiceProvider
    {
        private readonly Func<IPropertyAdapter, MultiLanguageString> m_GetPromptText;
        private readonly Func<IPropertyAdapter, Boolean> m_IsPromptText;
        private readonly String m_TextId;
        private readonly Type m_ResourceType;

        /// <summary>
        /// Chains to the fixed-text constructor with no id or resource type, then stores the
        /// getter, so GetPromptText always takes the delegate branch.
        /// </summary>
        public PromptTextServiceProvider(Func<IPropertyAdapter, Boolean> isPromptText, Func<IPropertyAdapter, MultiLanguageString> getPromptText)
            : this(isPromptText, null, null)
        {
            this.m_GetPromptText = getPromptText;
        }

        /// <summary>
        /// Used on its own, GetPromptText returns the same resource text for every property,
        /// whatever the context.
        /// </summary>
        public PromptTextServiceProvider(Func<IPropertyAdapter, Boolean> isPromptText, String textId, Type resourceType)
        {
            this.m_IsPromptText = isPromptText;
            this.m_TextId = textId;
            this.m_ResourceType = resourceType;
        }

        public Boolean IsPromptText(ITypeDescriptorContext typdeDescriptorContext)
        {
            return this.m_IsPromptText(GetPropertyAdapter(typdeDescriptorContext));
        }

        /// <summary>
        /// The return type is Object, though both branches produce a MultiLanguageString.
        /// </summary>
        public Object GetPromptText(ITypeDescriptorContext typdeDescriptorContext, CultureInfo cultureInfo)
        {
            return this.m_GetPromptText == null
                ? new MultiLanguageString(this.m_TextId, this.m_ResourceType)
                : this.m_GetPromptText(GetPropertyAdapter(typdeDescriptorContext));
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for any other context type, so callers must
        /// pass a PETypeDescriptorContext.
        /// </summary>
        private static IPropertyAdapter GetPropertyAdapter(ITypeDescriptorContext typeDescriptorContext)
        {
            // The client of this service provider can specify a type description of PETypeDescriptorContext to get the DataAdapter of the property.
            // The PETypeDescriptorContext is passed as ITypeDescriptorContext parameters when the properties of a data adapter is displayed in PropertyGrid.
            PETypeDescriptorContext tmPETypeDescriptorContext = (PETypeDescriptorContext) typeDescriptorContext;
            return tmPETypeDescriptorContext.PropertyAdapter;
        }
    }
}

using System;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding
{
    /// <summary>
    /// A property of a grid's empty row whose prompt depends on the text selection: the add
    /// command text, or the start-up text of an empty list.
    /// </summary>
    internal class EmptyRowPropertyAdapterProxy : AbstractEmptyRowPropertyAdapterProxy
    {
        private readonly string m_ResourceId;
        private readonly Type m_TypeOfResource;
        private readonly string m_StartUpResourceId;
        private readonly Type m_TypeOfStartUpResource;
        private readonly EmtyRowPropertyTextSelection m_TextSelection;

        public EmptyRowPropertyAdapterProxy(string proxyPropertyName, bool showPropertyName, bool supportCoreObject, string resourceId, Type typeOfResource,
            string startUpResourceId, Type typeOfStartUpResource, EmtyRowPropertyTextSelection textSelection)
            : base(proxyPropertyName, supportCoreObject, showPropertyName)
        {
            m_ResourceId = resourceId;
            m_TypeOfResource = typeOfResource;
            m_StartUpResourceId = startUpResourceId;
            m_TypeOfStartUpResource = typeOfStartUpResource;
            m_TextSelection = textSelection;
        }

        public EmtyRowPropertyTextSelection GetEmptyRowTextSelection => m_TextSelection;

        /// <summary>
        /// No text for NoTextParts; the start-up text for a list that is still empty; else the
        /// text of the resource id.
        /// </summary>
        protected override MultiLanguageString GetEmptyRowText()
        {
            switch (m_TextSelection)
            {
                case EmtyRowPropertyTextSelection.NoTextParts:
                    return new MultiLanguageString(string.Empty);
                case EmtyRowPropertyTextSelection.ReadList:
                    return new MultiLanguageString(m_StartUpResourceId, m_TypeOfStartUpResource);
                default:
                    return new MultiLanguageString(m_ResourceId, m_TypeOfResource);
            }
        }
    }
}

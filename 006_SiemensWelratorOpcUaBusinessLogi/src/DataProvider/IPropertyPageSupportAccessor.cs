/*
 * Declares one call that updates instruction parameters through a given property page support
 * adapter.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataProvider
{
    interface IPropertyPageSupportAccessor
    {
        void UpdateInstructionParameter(IPropertyPageSupportAdapter propertyPageSupportAdapter);
    }
}

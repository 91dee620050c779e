/*
 * Registers one TContCP dialog description in the inherited SupportedInstanzDBs list at
 * construction, and overrides GetOpenEditorCmd with the same configuration command that
 * LanguageEditorSupport lists first.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP
{
    class AddNewTOSupport : Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport.AddNewTOSupport
    {
        public AddNewTOSupport(IWorkingContext workingContext)
            : base(workingContext)
        {
            SupportedInstanzDBs.Add(new AddNewTODialogSupport());
        }

        protected override string GetOpenEditorCmd()
        {
            return "OpenEditorFromPNV.TContCP.Configuration";
        }
    }
}

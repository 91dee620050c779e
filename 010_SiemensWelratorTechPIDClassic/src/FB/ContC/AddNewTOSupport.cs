/*
 * Registers the single dialog entry for this object type with the base class's supported instance
 * list when it is constructed. It also names the command that opens the configuration editor.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC
{
    internal class AddNewTOSupport : Tech.PIDClassic.FB.AddNewTOSupport.AddNewTOSupport
    {
        public AddNewTOSupport(IWorkingContext workingContext)
            : base(workingContext)
        {
                SupportedInstanzDBs.Add(new AddNewTODialogSupport());
        }

        protected override string GetOpenEditorCmd()
        {
            // This is the same command string as the configuration entry in
            // LanguageEditorSupport.GetEditorOpenCmdInfos, so both paths open the same editor.
            return "OpenEditorFromPNV.ContC.Configuration";
        }
    }
}

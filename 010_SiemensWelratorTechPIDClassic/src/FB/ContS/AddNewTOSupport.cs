/*
 * Registers the dialog data above as a supported instance DB on construction and gives the base
 * class the command that opens the configuration editor.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS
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
			return "OpenEditorFromPNV.ContS.Configuration";
        }
    }
}

/*
 * Lets a property adapter supply its own three undo texts, which SetPropertyExecutor uses instead
 * of its default description.
 */
#region Using directives

using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

using Siemens.Welrator.PlcLanguages.BlockLogic;

#endregion

namespace Siemens.Welrator.Tech.TechModules
{
	public interface ICustomUndoDescriptionProvider
	{
		MultiLanguageString GetSimpleDescription();
		MultiLanguageString GetDetailedDescription();
		MultiLanguageString GetToolTiptext();
	}
}

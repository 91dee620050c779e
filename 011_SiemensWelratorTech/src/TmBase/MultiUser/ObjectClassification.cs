using Siemens.Automation.Basics;
using Siemens.Automation.Multiuser.Classification;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Tech.TmBase.MultiUser
{
	/// <summary>
	/// The main classification object for the runtime instance behavior
	/// </summary>
	class ObjectClassification : ObjectClassificationBase
	{
	}
}

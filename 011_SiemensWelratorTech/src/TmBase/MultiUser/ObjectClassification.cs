using Siemens.Automation.Basics;
using Siemens.Automation.BlockAttributes.Basics;
using Siemens.Automation.Multiuser.Classification;
using Siemens.Automation.Multiuser.Classification.Wrapper;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.ObjectModel;
using Siemens.Automation.Multiuser.Classification.Basics;
using Siemens.Welrator.PlcLanguages.BlockLogic.MultiUser.Classification;
using Siemens.Welrator.PlcLanguages.CommonServices.ExtensionMethods;
using Siemens.Welrator.PlcLanguages.TargetHardware;

namespace Siemens.Welrator.Tech.TmBase.MultiUser
{
	/// <summary>
	/// The main classification object for the runtime instance behavior
	/// </summary>
	class ObjectClassification : ObjectClassificationBase
	{
	}
}

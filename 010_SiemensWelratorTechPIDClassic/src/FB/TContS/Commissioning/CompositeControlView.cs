#region Imports


using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.UIControl;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.Multiuser.ObjectLock;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.Evvaza.Itf;
using Siemens.Welrator.Lang.Model.ObjectPropertiesFolderCompiler;
using Siemens.Welrator.Lang.Model.Interface;
using Siemens.Welrator.Lang.Model.Predefined.PLInterface;
using Siemens.Welrator.PLInterface.Domain.Services.CodeGenerator;
using Siemens.Welrator.PLInterface.Domain.Services.SemanticChecker;
using Siemens.Welrator.PLInterface.Domain.Services.ProposalsSemanticChecker;
using Siemens.Welrator.PLInterface.Domain.Services.Compile;
using Siemens.Welrator.PLInterface.Domain.Services.DownloadTags;
using Siemens.Welrator.PLInterface.DeviceCommunication.DeviceComDownload;
using Siemens.Welrator.PLInterface.DeviceCommunication.DeviceComScanning;
using Siemens.Welrator.PLInterface.DeviceCommunication.DeviceComTestCommands;
using Siemens.Welrator.Lang.PLInterface;
using Siemens.Welrator.PLInterface.Domain.Tools;
using Siemens.Welrator.PLInterface.Domain.PLObject.Types.Elements;
using Siemens.Welrator.PLInterface.Domain.PLObject;
using Siemens.Welrator.PLInterface.Domain.PLObject.Types.Diagrams;
using Siemens.Welrator.Tech.FB;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.PLInterface;
using Siemens.Automation.CommonViews;
using Siemens.Automation.Basics.Services;
using Siemens.Welrator.Tech.Mode.Base;
using Siemens.Welrator.Tech.PIDClassic.FB.Commissioning;
using Siemens.Welrator.Tech.Framework.Commissioning.Commands.Traces;
using Siemens.Welrator.Tech.Framework.Commissioning.DataAccess;

#endregion

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Commissioning
{
	/// <summary>
	/// View that hosts the CompositionControl inside the commissioning frame; it adds no behaviour
	/// of its own beyond its base class.
	/// </summary>
	internal class CompositeControlView : CommissioningViewDlc<CompositionControl>
	{
		/// <summary>
		/// Passes false and an empty string to the base, unlike HeaderView, which passes
		/// "LMNS_ON?Online"; keep these arguments aligned with whatever the base expects for a view
		/// without that setting.
		/// </summary>
		public CompositeControlView() : base(false, "")
		{
		}
	}
}

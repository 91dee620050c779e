// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics.Acf;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using System.Collections.Generic;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.HwConfiguration.Common.Constants;
using Siemens.Welrator.Lang.Model.Idents;
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.PlcLanguages.GlobalSearch;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// A block of the program as the block logic hands it to compilers and hooks: its core object,
    /// header (version from the "HeaderVersion" attribute), controller, compile state and feedback.
    /// </summary>
    public class IecplBlock : IBlock, IBusinessLogicObject, IIECPLObject, IServiceProvider
    {
        public IecplBlock(ICoreObject coreObject, IFeedbackContext feedbackContext)
        {
            CoreObject = coreObject;
            FeedbackContext = feedbackContext;
            Header = new BlockHeader(coreObject);
            PLC = new PlcInfo();
        }

        public ICoreObject CoreObject { get; }

        public IFeedbackContext FeedbackContext { get; }

        public object TargetContext => "ClassicCode";

        public CompileNeededFor CompileState { get; set; } = CompileNeededFor.Yes;

        public IBlockHeader Header { get; }

        public IPLCInfo PLC { get; }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : (CoreObject as IServiceProvider)?.GetService(serviceType);

        private class BlockHeader : IBlockHeader
        {
            private readonly ICoreObject m_CoreObject;

            public BlockHeader(ICoreObject coreObject)
            {
                m_CoreObject = coreObject;
            }

            public string Version => (m_CoreObject as CoreObject)?.GetAttribute("HeaderVersion") as string ?? "1.0";
        }

        private class PlcInfo : IPLCInfo
        {
            public Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment Environment => Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment.None;

            public bool IsClassicPLC => false;

            public PlcScope PlcScope => PlcScope.Unknown;
        }

        public dynamic SetExpandoBlockAttribute(object p0, object p1) => default;

        public dynamic GetExpandoBlockAttribute(object p0) => default;

        public dynamic ControllerTarget { get; set; }

        /// <summary>A yes/no attribute of the block: the core object's attribute of that name.</summary>
        public bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute)
        {
            return string.Equals((CoreObject as CoreObject)?.GetAttribute(attribute.ToString()) as string, "true", StringComparison.OrdinalIgnoreCase);
        }

        public dynamic IsReadOnly { get; set; }
    }
}

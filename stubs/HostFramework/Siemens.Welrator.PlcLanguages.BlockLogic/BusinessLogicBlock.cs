// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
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
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.HwConfiguration.Common.Constants;
using Siemens.Welrator.Lang.Model.Idents;
using System.Linq;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The block-logic view of a block object of the project.</summary>
    public class BusinessLogicBlock : IBlock, System.IServiceProvider, IDataBlock
    {
        public BusinessLogicBlock(ICoreObject coreObject)
        {
            CoreObject = coreObject;
            ControllerTarget = new ControllerTargetInfo(coreObject?.GetTarget() as CoreObject);
        }

        dynamic IDataBlock.CoreObject { get { return CoreObject; } set { } }

        /// <summary>The feedback context compile messages of the block go to.</summary>
        public IFeedbackContext FeedbackContext { get; } = new FeedbackService().CreateFeedbackContext();

        /// <summary>The code kind of the block's controller: "ClassicCode" on an S7-300/400, else "PlusCode".</summary>
        public object TargetContext => IecplUtilities.IsClassicPLC(CoreObject) ? "ClassicCode" : "PlusCode";

        /// <summary>The first service the host attached to the block's object that is of the type asked for.</summary>
        public object GetService(System.Type serviceType)
        {
            return (CoreObject as CoreObject)?.CoreServices.Values.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        public dynamic GetExpandoBlockAttribute(object p0) => (CoreObject as CoreObject)?.GetAttribute(System.Convert.ToString(p0));

        public dynamic SetExpandoBlockAttribute(object p0, object p1)
        {
            (CoreObject as CoreObject)?.SetAttribute(System.Convert.ToString(p0), p1);
            return null;
        }

        public dynamic ControllerTarget { get; set; }

        public bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute) => default;

        private dynamic m_DatablockType;

        /// <summary>The type of a data block: global unless its DatablockType attribute says otherwise; of the type its Subtype names last.</summary>
        public dynamic DatablockType
        {
            get
            {
                if (m_DatablockType == null)
                {
                    var coreObject = CoreObject as CoreObject;
                    Siemens.Welrator.Lang.Model.Blocks.DatablockType type;
                    if (!System.Enum.TryParse(coreObject?.GetAttribute("DatablockType") as string, out type))
                    {
                        type = Siemens.Welrator.Lang.Model.Blocks.DatablockType.Global;
                    }
                    string subtype = coreObject?.GetAttribute("Subtype") as string ?? string.Empty;
                    m_DatablockType = new Siemens.Welrator.HwConfiguration.Connections.Block.Base.DatablockTypeStructure { Type = type, OfType = new Siemens.Welrator.HwConfiguration.Connections.Block.Base.DatablockOfType(subtype.Substring(subtype.LastIndexOf('.') + 1)) };
                }
                return m_DatablockType;
            }
            set { m_DatablockType = value; }
        }

        /// <summary>A Boolean block attribute (e.g. an optimized access flag) given as "true" on the object.</summary>
        public bool GetBlockAttribute(object name)
        {
            return string.Equals((CoreObject as CoreObject)?.GetAttribute(System.Convert.ToString(name)) as string, "true", System.StringComparison.OrdinalIgnoreCase);
        }

        public dynamic SetExpandoBlockAttribute(params object[] args) => SetExpandoBlockAttribute(args[0], args[1]);

        public ICoreObject CoreObject { get; set; }
    }
}

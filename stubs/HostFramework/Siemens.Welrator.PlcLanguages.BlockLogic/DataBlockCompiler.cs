// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.CommonServices.ClipboardService;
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
using Siemens.Welrator.HwConfiguration.Common.Constants;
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
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Siemens.Automation.CommonServices;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// A block of the in-memory project as the compilers see it: its core object and its controller.
    /// </summary>
    public class Block : IBlock
    {
        public Block(CoreObject coreObject)
        {
            CoreObject = coreObject;
            ControllerTarget = new ControllerTargetInfo(coreObject?.GetTarget() as CoreObject);
        }

        public dynamic CoreObject { get; set; }

        public dynamic ControllerTarget { get; set; }

        public dynamic SetExpandoBlockAttribute(object name, object value)
        {
            ((CoreObject)CoreObject).SetAttribute(Convert.ToString(name), value);
            return null;
        }

        public dynamic GetExpandoBlockAttribute(object name) => ((CoreObject)CoreObject).GetAttribute(Convert.ToString(name));

        public IFeedbackContext FeedbackContext { get; set; }

        public bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute) => default;

        public object TargetContext { get; set; }

        ICoreObject IBlock.CoreObject { get { return CoreObject; } }
    }

    /// <summary>The controller of a block: classic unless its Subtype names an S7-1200 or S7-1500.</summary>
    public class ControllerTargetInfo
    {
        public ControllerTargetInfo(CoreObject target)
        {
            Target = target;
        }

        public CoreObject Target { get; }

        public bool IsSystemClassic()
        {
            string subtype = Target?.GetAttribute("Subtype") as string ?? string.Empty;
            return !(subtype.StartsWith("S71200", StringComparison.Ordinal) || subtype.StartsWith("S71500", StringComparison.Ordinal));
        }
    }

    /// <summary>
    /// The standard data-block compiler: it compiles nothing and records the steps it was asked for.
    /// The host registers it under IECPL.Classic.DataBlockCompiler and IECPL.Plus.DataBlockCompiler.
    /// </summary>
    public class DataBlockCompiler : ServiceDlc, IIECPLBlockCompiler
    {
        /// <summary>The steps of all data-block compilers of the process, e.g. "Compile PLC_1_Connection_DB".</summary>
        public static List<string> Steps { get; } = new List<string>();

        private IBlock m_Block;

        private string Name => (m_Block?.CoreObject as CoreObject)?.Name;

        public bool Attach(IBlock block)
        {
            m_Block = block;
            Steps.Add("Attach " + Name);
            return block != null;
        }

        public bool PreCompile()
        {
            Steps.Add("PreCompile " + Name);
            return true;
        }

        public bool Compile()
        {
            Steps.Add("Compile " + Name);
            return true;
        }

        public bool PostCompile()
        {
            Steps.Add("PostCompile " + Name);
            return true;
        }

        public bool UpdateDependencies(bool updateCalls)
        {
            Steps.Add("UpdateDependencies " + Name);
            return true;
        }

        public bool CheckTarget(IBlock block) => block != null;

        public bool UpdateCompilerSettings(IBlock block) => true;

        public void Detach()
        {
            Steps.Add("Detach " + Name);
            m_Block = null;
        }
    }
}

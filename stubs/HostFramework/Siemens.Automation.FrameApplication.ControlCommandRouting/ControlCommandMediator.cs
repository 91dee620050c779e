// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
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
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.FrameApplication.ControlCommandRouting
{
    public class ControlCommandMediator : ICommandTarget
    {
        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi) => m_Target != null && m_Target.UpdateCommandUI(command, updateUi);

        public CommandResult Execute(ICommand command) => m_Target?.Execute(command);

        public string CreateMacro(ICommand command) => m_Target?.CreateMacro(command);

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText) { simpleDescription = default; detailedDescription = default; tooltipText = default; m_Target?.GetDescription(command, out simpleDescription, out detailedDescription, out tooltipText); }

        public bool IsResponsible(ICommand command) => m_Target != null && m_Target.IsResponsible(command);

        public TargetUndoBehavior GetUndoBehavior(ICommand command) => m_Target != null ? m_Target.GetUndoBehavior(command) : default(TargetUndoBehavior);

        private readonly ICommandTarget m_Target;

        public ControlCommandMediator(Control control, IWorkingContext workingContext, ICommandTarget target)
        {
            Control = control;
            WorkingContext = workingContext;
            m_Target = target;
        }

        public Control Control { get; }

        public IWorkingContext WorkingContext { get; }

        public ControlCommandMediator(Control control, IWorkingContext workingContext) : this(control, workingContext, null)
        {
        }
    }
}

// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Acf;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates;
using Siemens.Automation.UI.Theming;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System;
using Siemens.Welrator.HwConfiguration.Common.Constants;
using Siemens.Automation.ObjectFrame;

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public class DeviceItemBaseData
    {
        public static readonly RelationId LeadingRedundantPartner = (RelationId)123;

        public static readonly RelationId Children = (RelationId)121;
        public static readonly RelationId Controller = (RelationId)122;
    }
}

// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.CommonServices;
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
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Siemens.Automation.Basics.DataBinding;
using System.Collections.Generic;
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A controller seen by the hardware configuration.</summary>
    public class ControllerConfigObject : IConfigObject, IConfigBase
    {
        public ControllerConfigObject(CoreObject coreObject)
        {
            CoreObject = coreObject;
            AttributeAccess = new ConfigAttributeAccess(coreObject);
        }

        public CoreObject CoreObject { get; }

        public dynamic AttributeAccess { get; set; }

        public dynamic BaseActions { get; set; }

        public dynamic ConfigObject { get; set; }

        public dynamic LinkAccess { get; set; }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        public ITypeAttributes ConfigObjectType { get; set; }

        IConfigBase IConfigObject.ConfigObject { get { return ConfigObject; } }

        IAttributeAccess IConfigObject.AttributeAccess { get { return AttributeAccess; } }

        public IEvvazaEvents Events { get; set; }

        ILinkAccess IConfigObject.LinkAccess { get { return LinkAccess; } }


        public OperationalMode OperationalMode { get; set; }

        IBaseActions IConfigObject.BaseActions { get { return BaseActions; } }

        public dynamic AcfManager { get; set; }

        public IEvvazaBasicsFacade EvvazaBasicsFacade { get; set; }

        public IPropertyContainer GetMddPropertyAdapters(IDictionary<string, string> nameAssociation) => default;

        ICoreObject IConfigObject.CoreObject { get { return CoreObject; } }

        IAttributeAccess IConfigBase.AttributeAccess { get { return AttributeAccess; } }

        ICoreObject IConfigBase.CoreObject { get { return CoreObject; } }

        ILinkAccess IConfigBase.LinkAccess { get { return LinkAccess; } }

        IBaseActions IConfigBase.BaseActions { get { return BaseActions; } }
    }
}

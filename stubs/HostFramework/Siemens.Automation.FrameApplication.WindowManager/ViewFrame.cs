// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Welrator.Lang.Model.Idents;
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
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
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
using System.Collections;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.HwConfiguration.Common.Constants;
using System;
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication.WindowManager
{
    /// <summary>The frame a view is shown in: an id, an optional parent frame, its visibility and services.</summary>
    public class ViewFrame : IViewFrame, IFrameStatusIcon
    {
        private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();

        public ViewFrame(string id, Siemens.Automation.FrameApplication.IFrame parentFrame = null)
        {
            Id = id;
            ParentFrame = parentFrame;
        }

        public string Id { get; }

        public Siemens.Automation.FrameApplication.IFrame ParentFrame { get; }

        public bool Visible { get; set; }

    public void Activate(bool activate) => Visible = activate || Visible;

    public Siemens.Automation.FrameApplication.IView View { get; set; }

        public void AddService(Type serviceType, object service) => m_Services[serviceType] = service;

        public object GetService(Type serviceType)
    {
        if (m_Services.TryGetValue(serviceType, out object service))
        {
            return service;
        }
        if (serviceType == typeof(Siemens.Automation.FrameApplication.ViewManager.SubView.ISubViewRegistry))
        {
            return SubViews;
        }
        if (serviceType == typeof(Siemens.Automation.Basics.IWorkingContext) && WorkingContext != null)
        {
            return WorkingContext;
        }
        if (serviceType == typeof(IFrameStatusIcon) || serviceType.IsInstanceOfType(this))
        {
            return this;
        }
        // what the frame itself does not serve, its editor frame may (caption, navigation path)
        return (ParentFrame as IServiceProvider)?.GetService(serviceType);
    }

    /// <summary>The status icons shown on the frames, by frame id.</summary>
    public Dictionary<string, Siemens.Automation.Basics.DataBinding.IPropertyAdapter> StatusIcons { get; } = new Dictionary<string, Siemens.Automation.Basics.DataBinding.IPropertyAdapter>();

    public void SetFrameStatusIconPropertyAdapter(string frameId, Siemens.Automation.Basics.DataBinding.IPropertyAdapter statusIconPropertyAdapter) => StatusIcons[frameId] = statusIconPropertyAdapter;

        /// <summary>The id of the view shown in the frame: the frame's own id.</summary>
        public string ViewId => Id;

        public bool IsClosed { get; set; }

        public event EventHandler Closed;

        /// <summary>The control of the view shown in the frame.</summary>
        public System.Windows.Forms.Control FrameControl => View?.Control;

        /// <summary>The working context of the editor the frame belongs to.</summary>
        public Siemens.Automation.Basics.IWorkingContext WorkingContext { get; set; }

        public bool CanActivate => !IsClosed;

        /// <summary>Closes the frame once: it is marked closed and its Closed event raised.</summary>
        public void Close()
        {
            if (!IsClosed)
            {
                IsClosed = true;
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }

    /// <summary>The sub-views registered with the frame.</summary>
    public Siemens.Automation.FrameApplication.ViewManager.SubView.SubViewRegistry SubViews { get; } = new Siemens.Automation.FrameApplication.ViewManager.SubView.SubViewRegistry();
    }
}

// Part of the stand-in for the host framework.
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
        // the view the frame shows
        if (serviceType == typeof(Siemens.Automation.FrameApplication.IView) && View != null)
        {
            return View;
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

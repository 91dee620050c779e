// Part of the stand-in for the host framework.
using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>The frame of one view: its control, caption and state; services come from the view.</summary>
    public class EditorFrame : IFrame, IEditorFrame, IViewFrame, IPathNavigator, IDialogFrame
    {
        public EditorFrame(string id, IView view, IWorkingContext workingContext)
        {
            Id = id;
            View = view;
            WorkingContext = workingContext;
        }

        public string Id { get; }

        public IView View { get; }

        public IViewDomainLogic DomainLogic { get; set; }

        public Control FrameControl { get; set; }

        public dynamic ShortCaption { get; set; }

        public dynamic IsClosed { get; set; } = false;

        public dynamic CanActivate { get; set; } = true;

        public bool IsActive { get; private set; }

        public dynamic WorkingContext { get; set; }

        public dynamic ParentFrame { get; set; }

        public event EventHandler Closed;

        /// <summary>
        /// The button a shown dialog is answered with (the stand-in shows no modal window): "OK" unless set
        /// otherwise.
        /// </summary>
        public static string DialogAnswer { get; set; } = "OK";

        public bool CheckBoxState { get; set; }

        public event EventHandler<DialogFrameButtonEventArgs> ButtonPressed;

        public dynamic DialogButtons { get; set; } = new System.Collections.Generic.List<DialogFrameButton> { new DialogFrameButton("OK"), new DialogFrameButton("Cancel") };

        public dynamic DialogResult { get; set; }

        /// <summary>Shows the frame as a dialog: its button is pressed at once with <see cref="DialogAnswer"/>.</summary>
        public dynamic Show(params object[] args)
        {
            var result = DialogAnswer == "OK" ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
            var e = new DialogFrameButtonEventArgs { DialogFrameButton = new DialogFrameButton(DialogAnswer), DialogResult = result };
            ButtonPressed?.Invoke(this, e);
            DialogResult = e.DialogResult;
            return (System.Windows.Forms.DialogResult)e.DialogResult;
        }

        /// <summary>The navigation path (breadcrumb) of the frame: the names from the project down to the object.</summary>
        public string NavigationPath { get; private set; }

        public void Create(Siemens.Automation.Basics.Browsing.IBrowsable target)
        {
            var names = new System.Collections.Generic.List<string>();
            for (var coreObject = target as Siemens.Automation.ObjectFrame.CoreObject; coreObject != null; coreObject = coreObject.Parent)
            {
                names.Insert(0, coreObject.Name);
            }
            NavigationPath = string.Join(" > ", names);
        }

        /// <summary>Activates the frame: its view becomes the active view.</summary>
        public dynamic Activate(params object[] args)
        {
            IsActive = true;
            if ((WorkingContext as IWorkingContext)?.DlcManager.Load(typeof(ActiveViewService).FullName) is ActiveViewService service)
            {
                service.ActiveView = View;
            }
            return null;
        }

        public dynamic Close(params object[] args)
        {
            if (!IsClosed)
            {
                IsClosed = true;
                DomainLogic?.SetView(null);
                Closed?.Invoke(this, EventArgs.Empty);
            }
            return null;
        }

        public dynamic GetService(params object[] args) => args != null && args.Length == 1 ? GetService(args[0] as Type) : null;

        public object GetService(Type serviceType)
        {
            if (serviceType == null)
            {
                return null;
            }
            if (serviceType.IsInstanceOfType(this))
            {
                return this;
            }
            if (serviceType.IsInstanceOfType(View))
            {
                return View;
            }
            return View.GetService(serviceType);
        }
    }
}

/*
 * Runs jobs E1-E9 against one axis technology object and returns each job's report as lines joined
 * by newlines. Each job looks up objects on the Host by name, calls Install to register the axis
 * subtype, the editor starter and the package, and then loads the part's components by id from the
 * working context's DLC manager. Parameter work goes through Model, which gets the axis's
 * DomainClass from the business-logic manager. View work goes through ShowViews, which binds each
 * loaded view to that model, creates and shows its control, then hides it. Install runs at the
 * start of most jobs and again inside Model, so one job may register the same entries more than
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.Framework.Printing;
using Siemens.Welrator.Tech.Framework.Property;

namespace HostRunner.Jobs
{
    /// <summary>E1-E9: the axis technology object of part 009 (Siemens.Welrator.Tech.EasyMotionControl).</summary>
    internal static class Part009
    {
        /// <summary>
        /// Every component id is this prefix plus a suffix, such as ".MainServiceProvider",
        /// ".IECPLBlockCompiler" or ".Viewer.Configuration.BasicView".
        /// </summary>
        private const string Part = "Siemens.Welrator.Tech.EasyMotionControl";
        private const string MainServiceProviderId = Part + ".MainServiceProvider";
        private const string EditorStarterId = Part + ".EditorStarter";
        /// <summary>
        /// AxisSubtype is both the Subtype attribute that AddAxis stamps on a new axis and the key
        /// that Install maps to the main service provider, so the two uses must stay equal.
        /// </summary>
        private const string AxisSubtype = "DB.TO.EMC.Axis";

        /// <summary>
        /// ShowViews appends each name to Part + ".Viewer.Configuration." to form a view id; E4
        /// shows all ten when no view name is given.
        /// </summary>
        internal static readonly string[] ConfigurationViews =
        {
            "BasicView", "InputInterfaceView", "OutputInterfaceView", "EncoderView", "ControllerView",
            "MotorView", "PositionLimitsView", "DynamicsGeneralView", "DynamicsEmergencyView", "MonitorsView"
        };

        /// <summary>
        /// The same id scheme under the "Commissioning" folder, with eleven names used by E5.
        /// </summary>
        internal static readonly string[] CommissioningViews =
        {
            "ControlPanelView", "WiringTestView", "WiringTestResultView", "VelocityTestView", "VelocityTestResultView",
            "HomingTestView", "HomingTestResultView", "StartPositionView", "EndPositionView", "DistanceTestView", "DistanceTestResultView"
        };

        /// <summary>
        /// The diagnostics views (folder "Diagnostics") are each followed by a LitLeds summary
        /// line.
        /// </summary>
        internal static readonly string[] DiagnosticsViews = { "AxisStatusView", "AxisErrorsView", "ParameterAssignmentErrorsView" };

        [Job("E1", "<controller> <new axis name>   add an axis: add-new support, create hook (package stamp)")]
        private static object AddAxis(Host host, string[] args)
        {
            // args[0] names the controller and args[1] the new axis; a missing argument throws
            // IndexOutOfRangeException.
            CoreObject controller = host.Object(args[0]);
            Install(host);
            var provider = (IServiceProvider)host.WorkingContext.DlcManager.Load(MainServiceProviderId);
            var addNew = (IAddNewTOSupport)provider.GetService(typeof(IAddNewTOSupport));
            // Availability is asked before the axis exists, with a null filter element, and the
            // result is only reported.
            LCSFilterResults filter = addNew.IsTOFeatureAvailable(controller, null);
            var axis = new CoreObject(TechnologicalDataBlockData.FullName, args[1]);
            axis.SetAttribute("Subtype", AxisSubtype);
            controller.AddChild(axis);
            // The package support is attached as a service before the create hook runs, so the
            // hook's package stamp can be read back from PackageContainers afterwards; "none"
            // means the hook added nothing.
            var packages = new PackageContainerSupport();
            axis.AddService(typeof(IPackageContainerSupport), packages);
            var createHook = (IIECPLCreateHook)provider.GetService(typeof(IIECPLCreateHook));
            // The hook gets the new axis wrapped as an IecplBlock with the default feedback
            // context, in the Creating context.
            createHook.OnCreate(new IecplBlock(axis, host.FeedbackService.DefaultContext), HookingContext.Creating);
            return string.Join(Environment.NewLine,
                "type: " + addNew.GetTOType(null),
                "description: " + addNew.GetTOLongDescription(null),
                "icon: " + (addNew.GetTOTypeIcon(null) != null),
                "filter: " + filter,
                "created: " + CoreProject.PathOf(axis),
                "packages: " + (packages.PackageContainers.Count == 0 ? "none" : string.Join(", ", packages.PackageContainers)));
        }

        [Job("E2", "<axis> [name=value ...]   the axis parameter model; set values and show what they recalculate")]
        private static object ParameterModel(Host host, string[] args)
        {
            DomainClass model = Model(host, host.Object(args[0]));
            foreach (string assignment in args.Skip(1))
            {
                // A split count of 2 keeps any later '=' inside the value: "X=a=b" sets X to
                // "a=b". An argument without '=' leaves one part, and parts[1] then throws
                // IndexOutOfRangeException.
                string[] parts = assignment.Split(new[] { '=' }, 2);
                // An unknown name throws here; assignments before it have already been applied to
                // the model.
                ITfpProperty property = model.GetPublicProperty(parts[0]) ?? throw new ArgumentException("The axis has no parameter " + parts[0]);
                property.PropertyValue = parts[1];
            }
            var lines = new List<string> { model.GetType().Name + " with " + model.PublicPropertyNames.Count + " published parameters" };
            // The seven fixed parameters are listed first, then each assigned name; Distinct
            // prints a name that is in both lists once.
            foreach (string name in new[] { "Ax.LengthUnit?Configuration", "Ax.MaxVelocity?Configuration", "Ax.Override?Configuration", "Ax.MaxAcceleration?Configuration", "RampUpTime?Configuration", "RampDownTime?Configuration", "EmergencyRampDownTime?Configuration" }
                .Concat(args.Skip(1).Select(a => a.Split('=')[0])).Distinct())
            {
                // Describe prints "name: none" for a name the model does not publish.
                lines.Add(Describe(model.GetPublicProperty(name), name));
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("E3", "<axis> [command id]   open the axis editor: refused on a controller the axis editor does not support")]
        private static object OpenEditor(Host host, string[] args)
        {
            CoreObject axis = host.Object(args[0]);
            Install(host);
            string commandId = args.Length > 1 ? args[1] : "EasyMotionControl.OpenEditorFromPNV.Configuration";
            ICommand command = host.CommandProcessor.CreateCommand(commandId, new object[] { axis });
            // The frame-group count must be read before Execute; it goes to OpenedEditors with
            // Part, which reports on the editors after the command has run.
            int editors = host.ViewManager.FrameGroups.Count;
            CommandResult result = host.CommandProcessor.Execute(command);
            var lines = new List<string> { commandId + " on " + axis.Name + ": " + result.ReturnCode };
            lines.AddRange(host.OpenedEditors(editors, Part));
            return string.Join(Environment.NewLine, lines);
        }

        [Job("E4", "<axis> [view]   the configuration views, each in a window (all ten without a view name)")]
        private static object Configure(Host host, string[] args)
        {
            return ShowViews(host, args, "Configuration", ConfigurationViews);
        }

        [Job("E5", "<axis> [view] [activate]   the commissioning views; 'activate' takes manual control first")]
        private static object Commission(Host host, string[] args)
        {
            var lines = new List<string>();
            // 'activate' may stand anywhere after the axis name.
            if (args.Contains("activate"))
            {
                DomainClass model = Model(host, host.Object(args[0]));
                // Setting ButtonActivate to true on the model is what pressing the activate button
                // does; the line after it reads manual mode, monitoring and test state from the
                // same model instance.
                model.GetPublicProperty("ButtonActivate").PropertyValue = true;
                lines.Add("manual control: " + model.GetPublicProperty("Vol.Manual.Mode").Value + ", monitoring: " + model.IsMonitoring.Value
                          + ", test state: " + model.GetPublicProperty("Vol.Test.State").Value);
                // Removing the word keeps ShowViews from taking "activate" in args[1] as a view
                // name.
                args = args.Where(a => a != "activate").ToArray();
            }
            lines.Add(ShowViews(host, args, "Commissioning", CommissioningViews));
            return string.Join(Environment.NewLine, lines);
        }

        [Job("E6", "<axis> [view]   the diagnostics views (status, errors, parameter assignment errors)")]
        private static object Diagnose(Host host, string[] args)
        {
            return ShowViews(host, args, "Diagnostics", DiagnosticsViews, LitLeds);
        }

        /// <summary>The LEDs of a view that are on, by name.</summary>
        private static string LitLeds(Control view)
        {
            // Every LED among the view's descendants is counted. With five LEDs of which "a" and
            // "b" are on, the result is "  2 of 5 LEDs on, a, b"; the two leading spaces indent it
            // under the view's line.
            List<Siemens.Automation.UI.Controls.LED> leds = Host.Descendants(view).OfType<Siemens.Automation.UI.Controls.LED>().ToList();
            return "  " + leds.Count(l => l.State) + " of " + leds.Count + " LEDs on" + string.Concat(leds.Where(l => l.State).Select(l => ", " + l.Name));
        }

        [Job("E7", "<axis>   compile the axis parameters into its data")]
        private static object Compile(Host host, string[] args)
        {
            CoreObject axis = host.Object(args[0]);
            Install(host);
            var compiler = (IIECPLBlockCompiler)host.WorkingContext.DlcManager.Load(Part + ".IECPLBlockCompiler");
            compiler.Attach(new IecplBlock(axis, host.FeedbackService.DefaultContext));
            // && short-circuits: Compile runs only after PreCompile succeeds, and PostCompile only
            // after Compile does; a false result at any step reports "errors". Detach runs after a
            // false result but not after an exception.
            bool ok = compiler.PreCompile() && compiler.Compile() && compiler.PostCompile();
            compiler.Detach();
            var lines = new List<string> { "compile " + axis.Name + ": " + (ok ? "ok" : "errors") };
            // The listed members are read back as axis attributes after compiling; an attribute
            // that is null prints as "name = " because string concatenation turns null into an
            // empty string.
            foreach (string member in new[] { "Ax.aufl", "Ax.AchsLaenge_D", "Ax.AchsLaenge", "Ax.AbsGeberLaenge_DI", "Ax.MonTimeTargetAppr", "Ax.AxisState", "Ax.Config.Err_AxisLength" })
            {
                lines.Add(member + " = " + axis.GetAttribute(member));
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("E8", "<call> <axis>   the editor-open buttons on the axis parameter of an instruction call")]
        private static object EditorButtons(Host host, string[] args)
        {
            CoreObject call = host.Object(args[0]);
            CoreObject axis = host.Object(args[1]);
            Install(host);
            var provider = (IServiceProvider)host.WorkingContext.DlcManager.Load(MainServiceProviderId);
            var support = (ILanguageEditorSupport)provider.GetService(typeof(ILanguageEditorSupport));
            // The property page support is set on the language editor support before the buttons
            // are asked for.
            support.SetPropertyPageSupport(new PropertyPageSupport(call, axis, name => host.Project.Find(name), host.WorkingContext));
            var lines = new List<string>();
            // Buttons are taken in position order, and each one's command is invoked on the axis,
            // so every listed button is pressed.
            foreach (IEditorOpenCmdInfo info in support.GetEditorOpenCmdInfos(axis).OrderBy(i => i.GetButtonPosition()))
            {
                CommandResult result = info.InvokeButtonCommand(axis);
                // Tabs are removed from the label and it is trimmed; "icon" is true when the
                // button has an enabled bitmap.
                lines.Add(info.GetButtonPosition() + " " + info.GetButtonLabelText().ToString().Replace("\t", string.Empty).Trim()
                          + " (icon " + (info.GetButtonEnabledBitmap() != null) + "): " + result.ReturnCode);
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("E9", "<axis>   print the axis configuration: the printed pages, each laid out in a window")]
        private static object Print(Host host, string[] args)
        {
            CoreObject axis = host.Object(args[0]);
            Install(host);
            var extractor = (PrintExtractor)host.WorkingContext.DlcManager.Load(Part + ".EditorPrintExtractor");
            // The extractor returns one printing item per printed page.
            IList<IGrapicalPrintingItem> items = extractor.GetPrintingItems(axis);
            DomainClass model = Model(host, axis);
            var lines = new List<string> { items.Count + " printed pages" };
            foreach (IGrapicalPrintingItem item in items)
            {
                // Each page's control is bound to the axis model, and the report shows how many
                // controls the binder bound.
                TfpControlBinder binder = Host.BindPrintedPage(item.control, model);
                // The sample value is the first text box that shows text and whose Tag is the name
                // of a published parameter; "no value shown" means no box meets all three
                // conditions.
                Control shown = Host.Descendants(item.control).FirstOrDefault(c => c is TextBoxBase && c.Text.Length > 0 && c.Tag is string tag && model.GetPublicProperty(tag) != null);
                string value = shown == null ? "no value shown" : shown.Tag + " shows " + shown.Text;
                lines.Add(host.Show(item.control, item.Caption) + ", " + binder.BoundControls + " bound, " + value);
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// What the host's installation of the add-in does: the add-in is loaded, the axis subtype is served by the
        /// part's main service provider, data blocks have their compilers, the editor starter takes the open-editor commands, the
        /// package is installed; the project's objects live in the project persistence.
        /// </summary>
        private static void Install(Host host)
        {
            // The axis subtype is mapped to the main service provider id.
            TechnologicalServiceStandIn.RegisterService(AxisSubtype, MainServiceProviderId);
            // The editor starter becomes a command target, so E3's open-editor commands can reach
            // it.
            CommandProcessor.RegisterTarget(EditorStarterId);
            // The package is installed under the part name with the given version string.
            PackageContainerService.Install(Part, "2.0.0.0.0");
        }

        /// <summary>The parameter model of the axis, as the host's business-logic manager makes it.</summary>
        private static DomainClass Model(Host host, CoreObject axis)
        {
            Install(host);
            // The manager is loaded by the shared framework id for the business-logic manager.
            var manager = (TOBusinessLogicManager)host.WorkingContext.DlcManager.Load(ConstantStrings.Tech.TOBusinessLogicManagerId);
            IBusinessLogicObject logic = manager.GetTOBusinessLogic(axis, true);
            // A null result, or a business-logic object that is not a DomainClass, makes the
            // as-cast yield null and throws InvalidOperationException.
            return logic as DomainClass ?? throw new InvalidOperationException(axis.Name + " has no parameter model");
        }

        private static string ShowViews(Host host, string[] args, string folder, string[] views, Func<Control, string> describe = null)
        {
            DomainClass model = Model(host, host.Object(args[0]));
            // args[1], when present, selects one view by name; otherwise the whole list is shown.
            IEnumerable<string> names = args.Length > 1 ? new[] { args[1] } : views;
            var lines = new List<string>();
            foreach (string name in names)
            {
                string id = Part + ".Viewer." + folder + "." + name;
                // An id that does not load, or loads something other than an ITfpViewDlc, throws
                // ArgumentException naming the view.
                var view = host.WorkingContext.DlcManager.Load(id) as ITfpViewDlc ?? throw new ArgumentException("No view " + name);
                // The model is set on the view before its control is created.
                view.SetDomainClass(model);
                Control control = view.CreateViewControl();
                // The describe callback reads the control before it is shown; with no callback the
                // result is null and no extra line is added.
                string shown = describe?.Invoke(control);
                lines.Add(host.Show(control, name));
                if (shown != null)
                {
                    lines.Add(shown);
                }
                // Each view is made invisible once its line has been recorded.
                view.SetVisible(false);
            }
            return string.Join(Environment.NewLine, lines);
        }

        private static string Describe(ITfpProperty property, string name)
        {
            if (property == null)
            {
                return name + ": none";
            }
            // TfpProperty.Format renders the value, and the unit and flags are appended after it,
            // giving for example "name = 10 s (invalid) (read-only)".
            var text = new StringBuilder(name + " = " + TfpProperty.Format(property.Value));
            if (property.DisplayUnitText != null)
            {
                text.Append(" " + property.DisplayUnitText);
            }
            if (property.HasError)
            {
                text.Append(" (invalid)");
            }
            if (property.ReadOnly)
            {
                text.Append(" (read-only)");
            }
            return text.ToString();
        }
    }
}

/*
 * Runs jobs P1-P8 for four PID block types. Each job first calls Prepare, which registers a
 * business-logic factory id for each block subtype, copies each project object's target into its
 * Target attribute and installs the packages listed on Installation objects. Block maps an
 * instance to its block word, and Fb plus that word forms each component id the jobs load: editor
 * starter, factory, create-hook compiler, views and printing starters. Parameter work runs on a
 * DomainClass made by the block's factory. Views are loaded as plain objects and driven by method
 * name through Call.
 */
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.TechTrace.Editor.Interfaces.Presentation;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Printing;
using Siemens.Welrator.Tech.Framework.Property;

namespace HostRunner.Jobs
{
    /// <summary>
    /// P1-P8: the PID controllers CONT_C, CONT_S, TCONT_CP and TCONT_S (part 010). Adding an instance and opening
    /// an editor pass the licence check, which the stand-in's licence manager always refuses; the other jobs run the
    /// part's classes behind that check, as the host calls them.
    /// </summary>
    internal static class Part010
    {
        /// <summary>
        /// Ids are this prefix, a block word and a suffix, for example Fb + "ContC.EditorStarter".
        /// </summary>
        private const string Fb = "Siemens.Welrator.Tech.PIDClassic.FB.";

        /// <summary>The namespace word of each block type.</summary>
        private static readonly Dictionary<string, string> s_Blocks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "CONT_C", "ContC" }, { "CONT_S", "ContS" }, { "TCONT_CP", "TContCP" }, { "TCONT_S", "TContS" }
        };

        /// <summary>The type GUIDs of the blocks in the host's library catalog (the add-new dialog's elements).</summary>
        private static readonly Dictionary<string, string> s_TypeGuids = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "CONT_C", "564CE672-F54B-4188-9BB9-FB0B4BC0E843" }, { "CONT_S", "8A9AF3A7-E038-4A3D-8AF3-D152A7587B97" },
            { "TCONT_CP", "C6560D92-6EE3-401E-976E-84DDBE6C4C48" }, { "TCONT_S", "C9B33D2C-09C4-443C-BD91-D1837F30A2BC" }
        };

        /// <summary>
        /// args[1] is looked up case-insensitively, so "cont_c" also works; an unknown block name
        /// throws KeyNotFoundException.
        /// </summary>
        [Job("P1", "<controller> <CONT_C|CONT_S|TCONT_CP|TCONT_S>   add a PID instance: may the add-new dialog offer it on the controller")]
        private static object AddNew(Host host, string[] args)
        {
            Prepare(host);
            CoreObject controller = host.Object(args[0]);
            var support = (IAddNewTOSupport)Starter(host, s_Blocks[args[1]]).GetService(typeof(IAddNewTOSupport));
            // Both the type text and the availability check are given this element, which carries
            // only the block's type GUID.
            var element = new FilterElement(new Guid(s_TypeGuids[args[1]]));
            return support.GetTOType(element) + " on " + controller.Name + ": " + support.IsTOFeatureAvailable(controller, element);
        }

        [Job("P2", "<instance>   create a PID instance: the package it is stamped with; then compile its block")]
        private static object Create(Host host, string[] args)
        {
            Prepare(host);
            CoreObject instance = host.Object(args[0]);
            var packages = new PackageContainerSupport();
            // The package support is attached before the create hook runs, so the package the hook
            // stamps can be read afterwards.
            instance.AddService(typeof(IPackageContainerSupport), packages);
            var block = new IecplBlock(instance, host.FeedbackService.DefaultContext);
            // One loaded component serves both as the create hook and as the block compiler.
            object dlcGeneral = host.WorkingContext.DlcManager.Load(Fb + "DlcGeneral");
            ((IIECPLCreateHook)dlcGeneral).OnCreate(block, HookingContext.Creating);
            var compiler = (IIECPLBlockCompiler)dlcGeneral;
            compiler.Attach(block);
            // && short-circuits, so any step that returns false ends compilation with "not
            // compiled"; Detach still runs unless a step throws.
            bool compiled = compiler.PreCompile() && compiler.Compile() && compiler.PostCompile();
            compiler.Detach();
            return instance.Name + ": " + (packages.PackageContainers.Count == 0 ? "no package" : string.Join(", ", packages.PackageContainers))
                + "; " + (compiled ? "compiled" : "not compiled");
        }

        [Job("P3", "<instance> [Configuration|Commissioning|Compare]   open an editor of a PID instance")]
        private static object OpenEditor(Host host, string[] args)
        {
            Prepare(host);
            CoreObject instance = host.Object(args[0]);
            string block = Block(instance);
            // For a CONT_C instance and no view argument the command id is
            // "OpenEditorFromPNV.ContC.Configuration".
            ICommand command = host.CommandProcessor.CreateCommand("OpenEditorFromPNV." + block + "." + (args.Length > 1 ? args[1] : "Configuration"), new ArrayList { instance });
            var target = (ICommandTarget)Starter(host, block);
            // The starter is asked whether it handles the command; if not, the command is never
            // executed.
            if (!target.IsResponsible(command))
            {
                return command.CommandID + ": not opened";
            }
            return command.CommandID + ": " + target.Execute(command).ReturnCode;
        }

        [Job("P4", "<instance> [<parameter> [<value>]]   the PID parameter model: a parameter's value and state, after an optional change")]
        private static object Model(Host host, string[] args)
        {
            Prepare(host);
            DomainClass domainClass = CreateDomainClass(host, host.Object(args[0]));
            // GAIN is the default parameter.
            ITfpProperty property = Parameter(domainClass, args.Length > 1 ? args[1] : "GAIN");
            if (args.Length > 2)
            {
                // The text is converted to the property's ValueType before it is set; a failed
                // conversion throws and the value stays unchanged.
                property.Value = TfpProperty.ConvertValue(args[2], property.ValueType);
            }
            return Describe(property);
        }

        [Job("P5", "<instance> <ErrorSignalCreation|Controller|ManipulatedValue>   show a configuration view of a PID instance")]
        private static object Configure(Host host, string[] args)
        {
            Prepare(host);
            CoreObject instance = host.Object(args[0]);
            // args[1] names the view, for example "Controller" becomes Fb +
            // "ContC.Configuration.ControllerView"; no monitoring and no edits are applied.
            return ShowView(host, instance, Fb + Block(instance) + ".Configuration." + args[1] + "View", false);
        }

        [Job("P6", "<instance> <Header|CompositeControl> [monitor] [<property>=<value>...] [@<property>...]   show a commissioning view of a PID instance, its trace signals; monitored: the user's edits, the watched values, may it close")]
        private static object Commission(Host host, string[] args)
        {
            Prepare(host);
            CoreObject instance = host.Object(args[0]);
            // After the view name, "monitor" switches on monitoring; the remaining arguments are
            // edits (containing '=') and watches (starting with '@'), and any other argument is
            // ignored.
            return ShowView(host, instance, Fb + Block(instance) + ".Commissioning." + args[1] + "View", args.Contains("monitor"), args.Skip(2).Where(a => a != "monitor").ToArray());
        }

        [Job("P7", "<instance> [<button position>]   the editor buttons on the instance-DB parameter of a call, and pressing one")]
        private static object Buttons(Host host, string[] args)
        {
            Prepare(host);
            CoreObject instance = host.Object(args[0]);
            string block = Block(instance);
            var support = (ILanguageEditorSupport)Starter(host, block).GetService(typeof(ILanguageEditorSupport));
            support.SetPropertyPageSupport(new PropertyPageSupport(instance, host.WorkingContext));
            // A null list of infos is treated as an empty one.
            List<IEditorOpenCmdInfo> infos = support.GetEditorOpenCmdInfos(instance) ?? new List<IEditorOpenCmdInfo>();
            var lines = infos.Select(i => i.GetButtonPosition() + " " + i.GetButtonLabelText() + " (" + i.GetButtonTooltipText() + ")").ToList();
            if (args.Length > 1)
            {
                // int.Parse throws on a non-numeric position, and Single throws when no button, or
                // more than one, has that position.
                IEditorOpenCmdInfo pressed = infos.Single(i => i.GetButtonPosition() == int.Parse(args[1]));
                // The editor starter is registered as a command target only when a button is
                // pressed.
                CommandProcessor.RegisterTarget(Fb + block + ".EditorStarter");
                // The command runs only if the button accepts the "_Instance_DB" parameter for the
                // instance; otherwise "not possible" is reported.
                lines.Add("pressed " + args[1] + ": " + (pressed.CanInvokeButtonCommand("_Instance_DB", instance) ? pressed.InvokeButtonCommand(instance).ReturnCode.ToString() : "not possible"));
            }
            return string.Join(Environment.NewLine, lines);
        }

        [Job("P8", "<instance> [pnv]   print a PID instance: the pages of its configuration")]
        private static object Print(Host host, string[] args)
        {
            Prepare(host);
            CoreObject instance = host.Object(args[0]);
            // "pnv" selects the PrintingStarterPnv component instead of PrintingStarter.
            var extractor = (PrintExtractor)host.WorkingContext.DlcManager.Load(Fb + (args.Contains("pnv") ? "PrintingStarterPnv" : "PrintingStarter"));
            IList<IGrapicalPrintingItem> items = extractor.GetPrintingItems(instance);
            // The host's print service binds each page to the instance's parameter model before it prints.
            DomainClass domainClass = items.Any(i => i.control != null) ? CreateDomainClass(host, instance) : null;
            // A page with no control prints "none"; each other page is bound and listed by
            // Printed.
            return string.Join(Environment.NewLine, items.Select(i => i.Caption + ": " + (i.control == null ? "none" : Printed(i.control, domainClass))));
        }

        /// <summary>A page bound to the parameter model: its type and the values its text boxes show.</summary>
        private static string Printed(Control page, DomainClass domainClass)
        {
            Host.BindPrintedPage(page, domainClass);
            // Lists the page's type, then ", tag text" for each text box that has a string Tag and
            // shows text.
            return page.GetType().FullName + string.Concat(Host.Descendants(page).OfType<TextBoxBase>().Where(t => t.Tag is string && t.Text.Length > 0).Select(t => ", " + t.Tag + " " + t.Text));
        }

        /// <summary>
        /// The host's part: the objects live in the project's persistence (their context), each knows its controller
        /// (core attribute Target), the installation's packages are registered, the library service, the block
        /// compiler and the technological service (which names each block's business-logic factory) answer by their ids.
        /// </summary>
        private static void Prepare(Host host)
        {
            foreach (KeyValuePair<string, string> block in s_Blocks)
            {
                // For example the subtype "DB.TO.PID.Basic.CONT_C" maps to Fb +
                // "ContC.BusinessLogicObjectFactory".
                TechnologicalServiceStandIn.RegisterService("DB.TO.PID.Basic." + block.Key, Fb + block.Value + ".BusinessLogicObjectFactory");
            }
            foreach (CoreObject coreObject in host.Project.AllObjects)
            {
                // Target is filled only when it is missing, so an existing attribute is kept.
                if (coreObject.GetAttribute("Target") == null && coreObject.GetTarget() != null)
                {
                    coreObject.SetAttribute("Target", coreObject.GetTarget());
                }
                if (coreObject.TypeName == "Installation")
                {
                    // Packages holds ';'-separated "name@version" entries: "A@1;B@2" installs A at
                    // 1 and B at 2. Empty entries are skipped and a missing attribute installs
                    // nothing, but an entry without '@' makes parts[1] throw
                    // IndexOutOfRangeException.
                    foreach (string package in ((coreObject.GetAttribute("Packages") as string) ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = package.Split('@');
                        PackageContainerService.Install(parts[0], parts[1]);
                    }
                }
            }
        }

        /// <summary>The block word of an instance ("ContC" for the subtype DB.TO.PID.Basic.CONT_C).</summary>
        private static string Block(CoreObject instance)
        {
            // The to-DB name must be a s_Blocks key; any other object throws ArgumentException.
            return s_Blocks.TryGetValue(Util.GetToDbName(instance), out string block) ? block : throw new ArgumentException(instance.Name + " is no PID instance");
        }

        private static IServiceProvider Starter(Host host, string block)
        {
            // P3 also casts the same starter component to ICommandTarget.
            return (IServiceProvider)host.WorkingContext.DlcManager.Load(Fb + block + ".EditorStarter");
        }

        private static DomainClass CreateDomainClass(Host host, CoreObject instance)
        {
            var factory = (IBusinessLogicObjectFactory)host.WorkingContext.DlcManager.Load(Fb + Block(instance) + ".BusinessLogicObjectFactory");
            // The result is cast straight to DomainClass, so any other business-logic type throws
            // InvalidCastException.
            return (DomainClass)factory.CreateBusinessLogicObject(instance, 0);
        }

        /// <summary>A parameter by its plain name (the configuration property of that name) or its full name.</summary>
        private static ITfpProperty Parameter(DomainClass domainClass, string name)
        {
            // "GAIN" is tried first as "GAIN" plus AspectSuffix and then as plain "GAIN"; a full
            // name that already ends in the suffix misses the first lookup and is found by the
            // second.
            return domainClass.GetPublicProperty(name + ToConfigurationProperty<object>.AspectSuffix) ?? domainClass.GetPublicProperty(name)
                ?? throw new ArgumentException("The parameter model holds no parameter " + name);
        }

        private static string Describe(ITfpProperty property)
        {
            // DisplayUnit exists only on TfpProperty, so other property types print no unit.
            var tfpProperty = property as TfpProperty;
            // The value is formatted with the invariant culture, so decimals always use '.'; a
            // property without a value prints "(none)".
            return property.PropertyName + " = " + (property.HasValue ? Convert.ToString(property.Value, System.Globalization.CultureInfo.InvariantCulture) : "(none)")
                + (property.DisplayName != null ? " \"" + property.DisplayName + "\"" : string.Empty)
                + (tfpProperty?.DisplayUnit != null ? " [" + tfpProperty.DisplayUnit + "]" : string.Empty)
                + (property.HasError ? " out of limits" : string.Empty)
                + (property.Enable ? string.Empty : " disabled")
                + (property.ReadOnly ? " read-only" : string.Empty);
        }

        /// <summary>Creates a view of the instance's parameter model as the editor does, and shows its control.</summary>
        private static string ShowView(Host host, CoreObject instance, string viewId, bool monitor, params string[] edits)
        {
            DomainClass domainClass = CreateDomainClass(host, instance);
            object view = host.WorkingContext.DlcManager.Load(viewId);
            // The order is fixed: model on the view, control created, view context set, then
            // monitoring, then the edits.
            Call(view, "SetDomainClass", domainClass);
            var control = (Control)Call(view, "CreateViewControl");
            Call(view, "SetViewContext");
            if (monitor)
            {
                domainClass.StartMonitoring();
            }
            var refused = new List<string>();
            foreach (string edit in edits.Where(e => e.Contains("=")))
            {
                // What the user does on the view: a value typed or a button pressed ("textBoxGain=3.5"); a disabled
                // or read-only control takes no edit and a disabled button is not pressed.
                ITfpProperty edited = Parameter(domainClass, edit.Substring(0, edit.IndexOf('=')));
                if (!edited.Enable || edited.ReadOnly)
                {
                    refused.Add("; not edited: " + Describe(edited));
                    continue;
                }
                // The text after the first '=' is converted to the property's ValueType; a failed
                // conversion throws before the view is shown.
                edited.Value = TfpProperty.ConvertValue(edit.Substring(edit.IndexOf('=') + 1), edited.ValueType);
            }
            // The window title is the view id without the Fb prefix, such as
            // "ContC.Commissioning.HeaderView", and each refused edit is appended after it.
            string shown = host.Show(control, viewId.Substring(Fb.Length)) + string.Concat(refused);
            foreach (string watched in edits.Where(e => e.StartsWith("@")))
            {
                shown += "; " + Describe(Parameter(domainClass, watched.Substring(1)));
            }
            // The trace presenter comes from the model's services; with no presenter, container or
            // signals, no trace line is added.
            var presenter = domainClass.GetService(typeof(ITracePresenter)) as ITracePresenter;
            IList<ISignal> signals = presenter?.CurrentSignalContainer?.Signals;
            if (signals != null && signals.Count > 0)
            {
                shown += "; trace signals " + string.Join(", ", signals.Select(s => s.Name));
            }
            if (monitor)
            {
                // CanClose is asked only while monitoring.
                shown += "; may close: " + Call(view, "CanClose");
            }
            // Close runs on the normal path only; an exception before it leaves the view open.
            Call(view, "Close");
            return shown;
        }

        private static object Call(object target, string method, params object[] arguments)
        {
            // Picks the first public instance method with that name and argument count, so
            // overloads with equal arity are not told apart; no match throws
            // InvalidOperationException from First.
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == arguments.Length);
            try
            {
                return info.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the exception the invoked method threw, with its own stack trace,
                // instead of the reflection wrapper; the plain throw after it is never reached.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The library element chosen in the add-new dialog.</summary>
        private class FilterElement : IFilterElement
        {
            public FilterElement(Guid typeGuid)
            {
                TypeGUID = typeGuid;
            }

            public Guid TypeGUID { get; }
        }

        /// <summary>The property page of a call whose instance DB is the given instance.</summary>
        private class PropertyPageSupport : IPropertyPageSupport
        {
            /// <summary>
            /// Only the instance DB and the working context carry data; EnvironmentTarget returns
            /// the instance DB itself.
            /// </summary>
            public PropertyPageSupport(ICoreObject instanceDb, IWorkingContext workingContext)
            {
                EnvironmentInstDB = instanceDb;
                EnvironmentWorkingContext = workingContext;
            }

            public IWorkingContext EnvironmentWorkingContext { get; }

            public ICoreObject EnvironmentInstDB { get; }

            public object EnvironmentTarget => EnvironmentInstDB;

            public IIdent GetIdent(string paramName) => null;

            public IMessageCell GetMessageCell(string paramName) => null;

        /// <summary>
        /// These members return default values or do nothing.
        /// </summary>
        public bool Activate() => default;

        public void SetValue(string parameterName, object value) { }

        public object GetValue(string parameterName) => default;

        public bool IsEnvironmentReadOnly { get; set; }

        public bool IsCollapsed { get; set; }

        public dynamic GetRequired(params object[] args) => default;

        public ICoreObject EnvironmentCaller { get; set; }

        IIdent IPropertyPageSupport.GetIdent(string paramName) => GetIdent(paramName);

        public IIntellisenseSupport GetIntellisenseSupport(string parameterName) => default;

        public event EventHandler IsCollapsedChanged;

        public IIdent GetInstanceIdent() => default;

        public event ParameterChangedHandler ParameterChanged;
        }
    }
}
